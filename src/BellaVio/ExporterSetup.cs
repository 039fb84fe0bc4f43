/*
 * Implements the COM-visible setup script that the release host drives through SetupData. RunUI
 * and ActionEvent each wrap the current SetupData in a new ExporterSettings and return its result
 * or success. CloseScript runs Dispose, which releases the COM objects reached through SetupData
 * and clears the property, so after CloseScript SetupData is null.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using GALRANIA.Common;
using Kofax.ReleaseLib;

namespace BellaVio
{
  /// <summary>
  /// RELEASE script interface
  /// </summary>
  [ComVisible(true), ProgId("BellaVio.Setup"), ClassInterface(ClassInterfaceType.None),
  Guid("1E84CB28-51CB-4f31-AB97-50323FC7FB14")]
  public class ExporterSetup : GALRANIA.Common.Kofax.IKfxReleaseSetupScript, IDisposable
  {
    public void Dispose()
    {
      if (SetupData != null)
      {
        // The child collections are released before SetupData itself because they are reached
        // through its properties; FinalReleaseComObject drops all wrapper references to each
        // object in one call.
        Marshal.FinalReleaseComObject(SetupData.BatchFields);
        Marshal.FinalReleaseComObject(SetupData.CustomProperties);
        Marshal.FinalReleaseComObject(SetupData.IndexFields);
        Marshal.FinalReleaseComObject(SetupData.Links);
        Marshal.FinalReleaseComObject(SetupData);
        // Clearing the property makes a second Dispose or CloseScript do nothing.
        SetupData = null;
      }
    }

    #region IKfxReleaseSetupScript interface
    public ReleaseSetupData SetupData { get; set; }

    public KfxReturnValue OpenScript()
    {
      return KfxReturnValue.KFX_REL_SUCCESS;
    }

    public KfxReturnValue RunUI()
    {
      new ExporterSettings(SetupData).Setup();

      return KfxReturnValue.KFX_REL_SUCCESS;
    }

    public KfxReturnValue CloseScript()
    {
      Dispose();

      return KfxReturnValue.KFX_REL_SUCCESS;
    }

    public KfxReturnValue ActionEvent(ref KfxActionValue actionId, ref string str1, ref string str2)
    {
      return new ExporterSettings(SetupData).ActionEvent(actionId, str1, str2);
    }

    #endregion
  }
}
