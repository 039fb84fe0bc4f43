// Stand-in for the host's release library: Kofax Capture is the host and is not rebuilt here.
// Only the values that the release script uses are declared.
namespace Kofax.ReleaseLib
{
  public enum KfxReturnValue
  {
    KFX_REL_SUCCESS = 0,
    KFX_SUCCESS = 1,
    KFX_ERR_CONNECTOR = 2,
    KFX_ERR_SCRIPT = 3,
    kSuccess = 4,
    kUnsupported = 5,
    kError = 6
  }

  /// <summary>
  /// Setup events, numbered as the comments of ExporterSettings.ActionEvent give them
  /// </summary>
  public enum KfxActionValue
  {
    kActionNull = 0,
    Local_kActionUseQueuesInFunctionalGroupAssignmentChanged = 1,
    kActionAfterCreateFolder = 2,
    kActionAfterNewDoc = 3,
    kActionAfterProcessDoc = 4,
    kActionButtonTextChanged = 5,
    kActionBeforeProcessDoc = 6,
    kActionAfterRejectDoc = 7,
    kActionReservedQualityReview = 8,
    kActionButtonClick = 9,
    kActionDsgProcessDoc = 11,
    kBeginAddDoc = 12,
    kBeginImportFromHarddisk = 13
  }

  public enum KfxInfoReturnValue
  {
    KFX_ERR_INFO = 0
  }

  public enum KfxUserConfirmationMessageConstant
  {
    KFX_MSG_CONF_OK = 0
  }

  public enum KfxLinkSourceType
  {
    Index = 0
  }

  public enum KfxPageType
  {
    KFX_PAGE_CURRENT = 0,
    KFX_PAGE_IMAGE_FILE = 1
  }
}
