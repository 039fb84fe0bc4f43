using System;
using Kofax.ReleaseLib;

namespace GALRANIA.Common.Kofax
{
  // SKELETON: replaced by the real implementation
  internal class KfxReleaseSettings : IDisposable
  {
    internal KfxReleaseSettings(ReleaseSetupData settings) { throw new NotImplementedException(); }
    internal KfxReleaseSettings(ReleaseData settings, ExporterInfo exporter) { throw new NotImplementedException(); }
    internal KfxReleaseSettings(ReleaseData settings, bool cleanUp) { throw new NotImplementedException(); }
    internal ReleaseSetupData Settings { get { throw new NotImplementedException(); } }
    internal CustomProperties CustomProperties { get { throw new NotImplementedException(); } }
    internal KfxIndexField[] DocumentIndexFields { get { throw new NotImplementedException(); } }
    internal KfxIndexValue[] SortedDocumentIndexValues(string[] order) { throw new NotImplementedException(); }
    internal string BatchName { get { throw new NotImplementedException(); } }
    internal KfxApplication Caller { get { throw new NotImplementedException(); } }
    internal void SaveCaller() { throw new NotImplementedException(); }
    internal KfxImageFileFormat[] ImageMultiPageFileFormats { get { throw new NotImplementedException(); } }
    internal bool IsExportActivated { get { throw new NotImplementedException(); } }
    internal string PdfFileName() { throw new NotImplementedException(); }
    internal string TifFileName(int format) { throw new NotImplementedException(); }
    public void Dispose() { }
  }
}
