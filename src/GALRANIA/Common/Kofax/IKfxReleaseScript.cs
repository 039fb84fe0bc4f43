/*
 * Declares two COM-visible interfaces bound through IDispatch only. One carries ReleaseData and
 * offers open, release-document and close operations. The other carries ReleaseSetupData and
 * offers open, run-UI, close and action-event operations. Each operation reports its outcome as a
 * KfxReturnValue.
 */
using System.Runtime.InteropServices;
using Kofax.ReleaseLib;

namespace GALRANIA.Common.Kofax
{
	// =======================================================================
	// Release Script
	// =======================================================================

	[ComVisible(true)][InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IKfxReleaseScript
	{
		ReleaseData DocumentData { get; set; }
		KfxReturnValue OpenScript();
		KfxReturnValue ReleaseDoc();
		KfxReturnValue CloseScript();
	}
	// =======================================================================
	// Release Setup Script
	// =======================================================================

	[ComVisible(true)][InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IKfxReleaseSetupScript
	{
		ReleaseSetupData SetupData { get; set; }
		KfxReturnValue OpenScript();
		KfxReturnValue RunUI();
		KfxReturnValue CloseScript();
		/// <summary>
		/// All three arguments are passed by ref, so an implementation can overwrite the caller's
		/// action id and both strings in place.
		/// </summary>
		KfxReturnValue ActionEvent(ref KfxActionValue intActionId, ref string strData1, ref string strData2);
	}
}
