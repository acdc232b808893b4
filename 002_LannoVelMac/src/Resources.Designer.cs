#pragma warning disable 1591

namespace LannoVel.Mac {
    
    /// <summary>
    ///  A class that provides the logic to find the correct strings resource for a given culture
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LannoVel.Mac.Resources.Strings.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

		public static string AboutLabelText {
            get {
				return ResourceManager.GetString ("AboutLabelText", resourceCulture);
			}
		}

		public static string AboutRadio {
            get {
				return ResourceManager.GetString ("AboutRadio", resourceCulture);
			}
		}

		public static string AboutSerial {
            get {
				return ResourceManager.GetString ("AboutSerial", resourceCulture);
			}
		}

		public static string AboutVersion {
            get {
				return ResourceManager.GetString ("AboutVersion", resourceCulture);
			}
		}

		public static string ActionNameButtonPlayStop_Text {
            get {
				return ResourceManager.GetString ("ActionNameButtonPlayStop.Text", resourceCulture);
			}
		}

		public static string ActionNameChangeRadioChannel0_Text {
            get {
				return ResourceManager.GetString ("ActionNameChangeRadioChannel0.Text", resourceCulture);
			}
		}

		public static string ActionNameChangeRadioChannel1_Text {
            get {
				return ResourceManager.GetString ("ActionNameChangeRadioChannel1.Text", resourceCulture);
			}
		}

		public static string ActionNameChangeRadioChannel2_Text {
            get {
				return ResourceManager.GetString ("ActionNameChangeRadioChannel2.Text", resourceCulture);
			}
		}

		public static string ActionNameChangeRadioChannel3_Text {
            get {
				return ResourceManager.GetString ("ActionNameChangeRadioChannel3.Text", resourceCulture);
			}
		}

		public static string ActionNameDeactivate_Text {
            get {
				return ResourceManager.GetString ("ActionNameDeactivate.Text", resourceCulture);
			}
		}

		public static string ActionNameDeactivateCB_Content {
            get {
				return ResourceManager.GetString ("ActionNameDeactivateCB.Content", resourceCulture);
			}
		}

		public static string ActionNameEdgeScrollNormal_Text {
            get {
				return ResourceManager.GetString ("ActionNameEdgeScrollNormal.Text", resourceCulture);
			}
		}

		public static string ActionNameEdgeScrollWithWeb_Text {
            get {
				return ResourceManager.GetString ("ActionNameEdgeScrollWithWeb.Text", resourceCulture);
			}
		}

		public static string ActionNameEndSwitchFast_Text {
            get {
				return ResourceManager.GetString ("ActionNameEndSwitchFast.Text", resourceCulture);
			}
		}

		public static string ActionNameEndSwitchNormal_Text {
            get {
				return ResourceManager.GetString ("ActionNameEndSwitchNormal.Text", resourceCulture);
			}
		}

		public static string ActionNameKeyboard_ToolTip {
            get {
				return ResourceManager.GetString ("ActionNameKeyboard_ToolTip", resourceCulture);
			}
		}

		public static string ActionNameKeyboard_Text {
            get {
				return ResourceManager.GetString ("ActionNameKeyboard.Text", resourceCulture);
			}
		}

		public static string ActionNameKeyboardShortCuts_Text {
            get {
				return ResourceManager.GetString ("ActionNameKeyboardShortCuts.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonBassBoost_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonBassBoost.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonBassDecrement_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonBassDecrement.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonBassIncrement_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonBassIncrement.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonBookmarks_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonBookmarks.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonCalculator_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonCalculator.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonEmailReader_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonEmailReader.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonMediaPlayer_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonMediaPlayer.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonMute_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonMute.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonMyComputer_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonMyComputer.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonPlayPause_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonPlayPause.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonRefresh_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonRefresh.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtons_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtons.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonScanNextTrack_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonScanNextTrack.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonScanPreviousTrack_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonScanPreviousTrack.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonScreenBrightDecrease_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonScreenBrightDecrease.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonScreenBrightIncrease_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonScreenBrightIncrease.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonSearch_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonSearch.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonStop_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonStop.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonTrebleDecrement_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonTrebleDecrement.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonTrebleIncrement_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonTrebleIncrement.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonVolumeDecrement_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonVolumeDecrement.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonVolumeIncrement_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonVolumeIncrement.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonWebBackward_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonWebBackward.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonWebForward_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonWebForward.Text", resourceCulture);
			}
		}

		public static string ActionNameMediaButtonWebHome_Text {
            get {
				return ResourceManager.GetString ("ActionNameMediaButtonWebHome.Text", resourceCulture);
			}
		}

		public static string ActionNameMouse_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouse.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseButtonScroll_ToolTip {
            get {
				return ResourceManager.GetString ("ActionNameMouseButtonScroll_ToolTip", resourceCulture);
			}
		}

		public static string ActionNameMouseButtonScroll_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseButtonScroll.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseButtonScrollPan_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseButtonScrollPan.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseDoubleLeft_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseDoubleLeft.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseDoubleMiddle_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseDoubleMiddle.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseDoubleRight_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseDoubleRight.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseEnhance_ToolTip {
            get {
				return ResourceManager.GetString ("ActionNameMouseEnhance_ToolTip", resourceCulture);
			}
		}

		public static string ActionNameMouseEnhance_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseEnhance.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseScrollDown_ToolTip {
            get {
				return ResourceManager.GetString ("ActionNameMouseScrollDown_ToolTip", resourceCulture);
			}
		}

		public static string ActionNameMouseScrollDown_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseScrollDown.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseScrollUp_ToolTip {
            get {
				return ResourceManager.GetString ("ActionNameMouseScrollUp_ToolTip", resourceCulture);
			}
		}

		public static string ActionNameMouseScrollUp_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseScrollUp.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseSingleBackward_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseSingleBackward.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseSingleForward_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseSingleForward.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseSingleLeft_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseSingleLeft.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseSingleMiddle_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseSingleMiddle.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseSingleRight_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseSingleRight.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseStickyLeft_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseStickyLeft.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseStickyMiddle_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseStickyMiddle.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseStickyRight_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseStickyRight.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseSwitchScreen_ToolTip {
            get {
				return ResourceManager.GetString ("ActionNameMouseSwitchScreen_ToolTip", resourceCulture);
			}
		}

		public static string ActionNameMouseSwitchScreen_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseSwitchScreen.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseZoomIn_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseZoomIn.Text", resourceCulture);
			}
		}

		public static string ActionNameMouseZoomOut_Text {
            get {
				return ResourceManager.GetString ("ActionNameMouseZoomOut.Text", resourceCulture);
			}
		}

		public static string ActionNameShiftFunctions_Text {
            get {
				return ResourceManager.GetString ("ActionNameShiftFunctions.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCut_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCut.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutBackspace_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutBackspace.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutCloseTab_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutCloseTab.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutCloseWindow_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutCloseWindow.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutContentMenu_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutContentMenu.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutControlKeys_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutControlKeys.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutCopy_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutCopy.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutCut_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutCut.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutDelete_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutDelete.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutDown_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutDown.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutEnd_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutEnd.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutEnter_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutEnter.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutEscape_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutEscape.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutFunctionKeys_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutFunctionKeys.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutHome_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutHome.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutInsert_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutInsert.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutLeft_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutLeft.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutLockComputer_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutLockComputer.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutNumeric_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutNumeric.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutPageDown_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutPageDown.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutPageUp_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutPageUp.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutPaste_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutPaste.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutPause_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutPause.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutPrintScreen_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutPrintScreen.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutRight_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutRight.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutSelectAll_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutSelectAll.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutSpacebar_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutSpacebar.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutStartButton_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutStartButton.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutSwitchWindow_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutSwitchWindow.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutTab_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutTab.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutTaskManager_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutTaskManager.Text", resourceCulture);
			}
		}

		public static string ActionNameShortCutUp_Text {
            get {
				return ResourceManager.GetString ("ActionNameShortCutUp.Text", resourceCulture);
			}
		}

		public static string ActionNameTextString_Text {
            get {
				return ResourceManager.GetString ("ActionNameTextString.Text", resourceCulture);
			}
		}

		public static string AppBarAboutButton_Label {
            get {
				return ResourceManager.GetString ("AppBarAboutButton.Label", resourceCulture);
			}
		}

		public static string AppBarAdvancedSettings_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarAdvancedSettings_ToolTip", resourceCulture);
			}
		}

		public static string AppBarAdvancedSettings_Label {
            get {
				return ResourceManager.GetString ("AppBarAdvancedSettings.Label", resourceCulture);
			}
		}

		public static string AppBarSaveWholeConfigArea_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarSaveWholeConfigArea_ToolTip", resourceCulture);
			}
		}

		public static string AppBarSaveWholeConfigArea_Label {
            get {
				return ResourceManager.GetString ("AppBarSaveWholeConfigArea.Label", resourceCulture);
			}
		}

		public static string AppBarCreateProfile_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarCreateProfile_ToolTip", resourceCulture);
			}
		}

		public static string AppBarCreateProfile_Label {
            get {
				return ResourceManager.GetString ("AppBarCreateProfile.Label", resourceCulture);
			}
		}

		public static string AppBarCreateProfileCaption_Text {
            get {
				return ResourceManager.GetString ("AppBarCreateProfileCaption.Text", resourceCulture);
			}
		}

		public static string AppBarCreateProfileEmpty {
            get {
				return ResourceManager.GetString ("AppBarCreateProfileEmpty", resourceCulture);
			}
		}

		public static string AppBarCreateProfileText_Text {
            get {
				return ResourceManager.GetString ("AppBarCreateProfileText.Text", resourceCulture);
			}
		}

		public static string AppBarDeleteProfile_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarDeleteProfile_ToolTip", resourceCulture);
			}
		}

		public static string AppBarDeleteProfile_Label {
            get {
				return ResourceManager.GetString ("AppBarDeleteProfile.Label", resourceCulture);
			}
		}

		public static string AppBarDeleteProfileCaption_Text {
            get {
				return ResourceManager.GetString ("AppBarDeleteProfileCaption.Text", resourceCulture);
			}
		}

		public static string AppBarExportProfileToFile_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarExportProfileToFile_ToolTip", resourceCulture);
			}
		}

		public static string AppBarExportProfileToFile_Label {
            get {
				return ResourceManager.GetString ("AppBarExportProfileToFile.Label", resourceCulture);
			}
		}

		public static string AppBarExportProfileToFileButton_Content {
            get {
				return ResourceManager.GetString ("AppBarExportProfileToFileButton.Content", resourceCulture);
			}
		}

		public static string AppBarExportProfileToFileCaption_Text {
            get {
				return ResourceManager.GetString ("AppBarExportProfileToFileCaption.Text", resourceCulture);
			}
		}

		public static string AppBarHelp_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarHelp_ToolTip", resourceCulture);
			}
		}

		public static string AppBarQuit_Label {
            get {
				return ResourceManager.GetString ("AppBarQuit.Label", resourceCulture);
			}
		}

		public static string AppBarHelp_Label {
            get {
				return ResourceManager.GetString ("AppBarHelp.Label", resourceCulture);
			}
		}

		public static string AppBarImportProfileFromFile_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarImportProfileFromFile_ToolTip", resourceCulture);
			}
		}

		public static string AppBarImportProfileFromFile_Label {
            get {
				return ResourceManager.GetString ("AppBarImportProfileFromFile.Label", resourceCulture);
			}
		}

		public static string AppBarImportProfileFromFileButton_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarImportProfileFromFileButton_ToolTip", resourceCulture);
			}
		}

		public static string AppBarImportProfileFromFileButton_Content {
            get {
				return ResourceManager.GetString ("AppBarImportProfileFromFileButton.Content", resourceCulture);
			}
		}

		public static string AppBarImportProfileFromFileCaption_Text {
            get {
				return ResourceManager.GetString ("AppBarImportProfileFromFileCaption.Text", resourceCulture);
			}
		}

		public static string AppBarImportProfileFromFileSelectButton_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarImportProfileFromFileSelectButton_ToolTip", resourceCulture);
			}
		}

		public static string AppBarImportProfileFromFileSelectButton_Content {
            get {
				return ResourceManager.GetString ("AppBarImportProfileFromFileSelectButton.Content", resourceCulture);
			}
		}

		public static string AppBarNewFirmware_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarNewFirmware_ToolTip", resourceCulture);
			}
		}

		public static string AppBarNewFirmware_Label {
            get {
				return ResourceManager.GetString ("AppBarNewFirmware.Label", resourceCulture);
			}
		}

		public static string AppBarProfile_Text {
            get {
				return ResourceManager.GetString ("AppBarProfile.Text", resourceCulture);
			}
		}

		public static string AppBarReload_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarReload_ToolTip", resourceCulture);
			}
		}

		public static string AppBarReload_Label {
            get {
				return ResourceManager.GetString ("AppBarReload.Label", resourceCulture);
			}
		}

		public static string AppBarRenameProfile_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarRenameProfile_ToolTip", resourceCulture);
			}
		}

		public static string AppBarRenameProfile_Label {
            get {
				return ResourceManager.GetString ("AppBarRenameProfile.Label", resourceCulture);
			}
		}

		public static string AppBarRenameProfileCaption_Text {
            get {
				return ResourceManager.GetString ("AppBarRenameProfileCaption.Text", resourceCulture);
			}
		}

		public static string AppBarRenameProfileText_Text {
            get {
				return ResourceManager.GetString ("AppBarRenameProfileText.Text", resourceCulture);
			}
		}

		public static string AppBarBondRadioDongle_Label {
            get {
				return ResourceManager.GetString ("AppBarBondRadioDongle.Label", resourceCulture);
			}
		}

		public static string AppBarBondRadioDongle_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarBondRadioDongle_ToolTip", resourceCulture);
			}
		}

		public static string AppBarRestore_Text {
            get {
				return ResourceManager.GetString ("AppBarRestore_Text", resourceCulture);
			}
		}

		public static string AppBarRestore_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarRestore_ToolTip", resourceCulture);
			}
		}

		public static string AppBarRestore_Label {
            get {
				return ResourceManager.GetString ("AppBarRestore.Label", resourceCulture);
			}
		}

		public static string AppBarSaveFactorySettings_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarSaveFactorySettings_ToolTip", resourceCulture);
			}
		}

		public static string AppBarSaveFactorySettings_Label {
            get {
				return ResourceManager.GetString ("AppBarSaveFactorySettings.Label", resourceCulture);
			}
		}

		public static string AppBarSaveProfile_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarSaveProfile_ToolTip", resourceCulture);
			}
		}

		public static string AppBarSaveProfile_Label {
            get {
				return ResourceManager.GetString ("AppBarSaveProfile.Label", resourceCulture);
			}
		}

		public static string AppBarSaveToDevice_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarSaveToDevice_ToolTip", resourceCulture);
			}
		}

		public static string AppBarSaveToDevice_Label {
            get {
				return ResourceManager.GetString ("AppBarSaveToDevice.Label", resourceCulture);
			}
		}

		public static string AppBarSelectDevice_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarSelectDevice_ToolTip", resourceCulture);
			}
		}

		public static string AppBarSelectDevice_Label {
            get {
				return ResourceManager.GetString ("AppBarSelectDevice.Label", resourceCulture);
			}
		}

		public static string AppBarTraceSaveToFile_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarTraceSaveToFile_ToolTip", resourceCulture);
			}
		}

		public static string AppBarTraceSaveToFile_Label {
            get {
				return ResourceManager.GetString ("AppBarTraceSaveToFile.Label", resourceCulture);
			}
		}

		public static string AppBarTraceToFile_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarTraceToFile_ToolTip", resourceCulture);
			}
		}

		public static string AppBarTraceToFile_Label {
            get {
				return ResourceManager.GetString ("AppBarTraceToFile.Label", resourceCulture);
			}
		}

		public static string AppBarVisitDalmeRen_ToolTip {
            get {
				return ResourceManager.GetString ("AppBarVisitDalmeRen_ToolTip", resourceCulture);
			}
		}

		public static string AppBarVisitDalmeRen_Label {
            get {
				return ResourceManager.GetString ("AppBarVisitDalmeRen.Label", resourceCulture);
			}
		}

		public static string BadDevice_Text {
            get {
				return ResourceManager.GetString ("BadDevice.Text", resourceCulture);
			}
		}

		public static string BadDeviceAttach_Text {
            get {
				return ResourceManager.GetString ("BadDeviceAttach.Text", resourceCulture);
			}
		}

		public static string BadDevicePageLink_Content {
            get {
				return ResourceManager.GetString ("BadDevicePageLink.Content", resourceCulture);
			}
		}

		public static string BadDeviceViewCaption {
            get {
				return ResourceManager.GetString ("BadDeviceViewCaption", resourceCulture);
			}
		}

		public static string battery_ToolTip {
            get {
				return ResourceManager.GetString ("battery_ToolTip", resourceCulture);
			}
		}

		public static string BootloaderDontDetach_Text {
            get {
				return ResourceManager.GetString ("BootloaderDontDetach.Text", resourceCulture);
			}
		}

		public static string BootloaderInProgress_Text {
            get {
				return ResourceManager.GetString ("BootloaderInProgress.Text", resourceCulture);
			}
		}

		public static string BootloaderPage_Text {
            get {
				return ResourceManager.GetString ("BootloaderPage.Text", resourceCulture);
			}
		}

		public static string BootloaderPageLink_Content {
            get {
				return ResourceManager.GetString ("BootloaderPageLink.Content", resourceCulture);
			}
		}

		public static string BrowseSwitch_ToolTip {
            get {
				return ResourceManager.GetString ("BrowseSwitch_ToolTip", resourceCulture);
			}
		}

		public static string BrowseSwitch_Header {
            get {
				return ResourceManager.GetString ("BrowseSwitch.Header", resourceCulture);
			}
		}

		public static string BrowseSwitch_OffContent {
            get {
				return ResourceManager.GetString ("BrowseSwitch.OffContent", resourceCulture);
			}
		}

		public static string BrowseSwitch_OnContent {
            get {
				return ResourceManager.GetString ("BrowseSwitch.OnContent", resourceCulture);
			}
		}

		public static string Button_Text {
            get {
				return ResourceManager.GetString ("Button.Text", resourceCulture);
			}
		}

		public static string ButtonCancel_Content {
            get {
				return ResourceManager.GetString ("ButtonCancel.Content", resourceCulture);
			}
		}

		public static string ButtonNo_Content {
            get {
				return ResourceManager.GetString ("ButtonNo.Content", resourceCulture);
			}
		}

		public static string Buttons_Text {
            get {
				return ResourceManager.GetString ("Buttons.Text", resourceCulture);
			}
		}

		public static string ButtonSave_Content {
            get {
				return ResourceManager.GetString ("ButtonSave.Content", resourceCulture);
			}
		}

		public static string ButtonYes_Content {
            get {
				return ResourceManager.GetString ("ButtonYes.Content", resourceCulture);
			}
		}

		public static string Cancel_Content {
            get {
				return ResourceManager.GetString ("Cancel.Content", resourceCulture);
			}
		}

		public static string CancelButton_Content {
            get {
				return ResourceManager.GetString ("CancelButton.Content", resourceCulture);
			}
		}

		public static string CancelSignature_Label {
            get {
				return ResourceManager.GetString ("CancelSignature.Label", resourceCulture);
			}
		}

		public static string CanChangeErrorCaption {
            get {
				return ResourceManager.GetString ("CanChangeErrorCaption", resourceCulture);
			}
		}

		public static string CanChangeErrorNoActiveProfile {
            get {
				return ResourceManager.GetString ("CanChangeErrorNoActiveProfile", resourceCulture);
			}
		}

		public static string CanChangeErrorNoLeftClick {
            get {
				return ResourceManager.GetString ("CanChangeErrorNoLeftClick", resourceCulture);
			}
		}

		public static string CanChangeErrorNoSpaceLeftOnDevice {
            get {
				return ResourceManager.GetString ("CanChangeErrorNoSpaceLeftOnDevice", resourceCulture);
			}
		}

		public static string CanChangeErrorNoStringAllowed {
            get {
				return ResourceManager.GetString ("CanChangeErrorNoStringAllowed", resourceCulture);
			}
		}

		public static string CanChangeErrorScanCodeAlreadyUsed {
            get {
				return ResourceManager.GetString ("CanChangeErrorScanCodeAlreadyUsed", resourceCulture);
			}
		}

		public static string CanChangeErrorToManyStrings {
            get {
				return ResourceManager.GetString ("CanChangeErrorToManyStrings", resourceCulture);
			}
		}

		public static string CanChangeErrorTooManyShifts {
            get {
				return ResourceManager.GetString ("CanChangeErrorTooManyShifts", resourceCulture);
			}
		}

		public static string ClickSelect_Text {
            get {
				return ResourceManager.GetString ("ClickSelect.Text", resourceCulture);
			}
		}

		public static string ClickSwitch_Header {
            get {
				return ResourceManager.GetString ("ClickSwitch.Header", resourceCulture);
			}
		}

		public static string ClickSwitch_OffContent {
            get {
				return ResourceManager.GetString ("ClickSwitch.OffContent", resourceCulture);
			}
		}

		public static string ClickSwitch_OnContent {
            get {
				return ResourceManager.GetString ("ClickSwitch.OnContent", resourceCulture);
			}
		}

		public static string ConfirmDeleteProfile_Text {
            get {
				return ResourceManager.GetString ("ConfirmDeleteProfile.Text", resourceCulture);
			}
		}

		public static string ConnectionActionConnectedDevice {
            get {
				return ResourceManager.GetString ("ConnectionActionConnectedDevice", resourceCulture);
			}
		}

		public static string ConnectionActionDoneDevice {
            get {
				return ResourceManager.GetString ("ConnectionActionDoneDevice", resourceCulture);
			}
		}

		public static string ConnectionActionFoundDevice {
            get {
				return ResourceManager.GetString ("ConnectionActionFoundDevice", resourceCulture);
			}
		}

		public static string ConnectionActionReadConfig {
            get {
				return ResourceManager.GetString ("ConnectionActionReadConfig", resourceCulture);
			}
		}

		public static string DefaultProfileName {
            get {
				return ResourceManager.GetString ("DefaultProfileName", resourceCulture);
			}
		}

		public static string DefualtButton_Content {
            get {
				return ResourceManager.GetString ("DefualtButton.Content", resourceCulture);
			}
		}

		public static string Delete_Text {
            get {
				return ResourceManager.GetString ("Delete.Text", resourceCulture);
			}
		}

		public static string DeviceSelectorConnectedDevices_Text {
            get {
				return ResourceManager.GetString ("DeviceSelectorConnectedDevices.Text", resourceCulture);
			}
		}

		public static string DeviceUnexpectedlyDetachedContent {
            get {
				return ResourceManager.GetString ("DeviceUnexpectedlyDetachedContent", resourceCulture);
			}
		}

		public static string DeviceUnexpectedlyDetachedTitle {
            get {
				return ResourceManager.GetString ("DeviceUnexpectedlyDetachedTitle", resourceCulture);
			}
		}

		public static string DeviceURL_ToolTip {
            get {
				return ResourceManager.GetString ("DeviceURL_ToolTip", resourceCulture);
			}
		}

		public static string Divide_Text {
            get {
				return ResourceManager.GetString ("Divide.Text", resourceCulture);
			}
		}

		public static string EdgeScroll_Text {
            get {
				return ResourceManager.GetString ("EdgeScroll.Text", resourceCulture);
			}
		}

		public static string EdgeScrollCircular_ToolTip {
            get {
				return ResourceManager.GetString ("EdgeScrollCircular_ToolTip", resourceCulture);
			}
		}

		public static string EdgeScrollCircular_Text {
            get {
				return ResourceManager.GetString ("EdgeScrollCircular.Text", resourceCulture);
			}
		}

		public static string EdgeScrollFunction_ToolTip {
            get {
				return ResourceManager.GetString ("EdgeScrollFunction_ToolTip", resourceCulture);
			}
		}

		public static string EdgeScrollFunction_Text {
            get {
				return ResourceManager.GetString ("EdgeScrollFunction.Text", resourceCulture);
			}
		}

		public static string EdgeScrollInversion_ToolTip {
            get {
				return ResourceManager.GetString ("EdgeScrollInversion_ToolTip", resourceCulture);
			}
		}

		public static string EdgeScrollInversion_Text {
            get {
				return ResourceManager.GetString ("EdgeScrollInversion.Text", resourceCulture);
			}
		}

		public static string EdgeScrollPrecision_ToolTip {
            get {
				return ResourceManager.GetString ("EdgeScrollPrecision_ToolTip", resourceCulture);
			}
		}

		public static string EdgeScrollPrecision_Text {
            get {
				return ResourceManager.GetString ("EdgeScrollPrecision.Text", resourceCulture);
			}
		}

		public static string EdgeScrollPrecisionEnhanced_Text {
            get {
				return ResourceManager.GetString ("EdgeScrollPrecisionEnhanced.Text", resourceCulture);
			}
		}

		public static string EdgeScrollPrecisionFast_Text {
            get {
				return ResourceManager.GetString ("EdgeScrollPrecisionFast.Text", resourceCulture);
			}
		}

		public static string EdgeScrollPrecisionNormal_Text {
            get {
				return ResourceManager.GetString ("EdgeScrollPrecisionNormal.Text", resourceCulture);
			}
		}

		public static string EdgeScrollStartAllways_ToolTip {
            get {
				return ResourceManager.GetString ("EdgeScrollStartAllways_ToolTip", resourceCulture);
			}
		}

		public static string EdgeScrollStartAllways_Text {
            get {
				return ResourceManager.GetString ("EdgeScrollStartAllways.Text", resourceCulture);
			}
		}

		public static string EdgeScrollSwitch_Header {
            get {
				return ResourceManager.GetString ("EdgeScrollSwitch.Header", resourceCulture);
			}
		}

		public static string EdgeScrollSwitch_OffContent {
            get {
				return ResourceManager.GetString ("EdgeScrollSwitch.OffContent", resourceCulture);
			}
		}

		public static string EdgeScrollSwitch_OnContent {
            get {
				return ResourceManager.GetString ("EdgeScrollSwitch.OnContent", resourceCulture);
			}
		}

		public static string EdgeScrollTrueCircular_ToolTip {
            get {
				return ResourceManager.GetString ("EdgeScrollTrueCircular_ToolTip", resourceCulture);
			}
		}

		public static string EdgeScrollTrueCircular_Text {
            get {
				return ResourceManager.GetString ("EdgeScrollTrueCircular.Text", resourceCulture);
			}
		}

		public static string EdgeSwitch_ToolTip {
            get {
				return ResourceManager.GetString ("EdgeSwitch_ToolTip", resourceCulture);
			}
		}

		public static string EdgeSwitch_Header {
            get {
				return ResourceManager.GetString ("EdgeSwitch.Header", resourceCulture);
			}
		}

		public static string EdgeSwitch_OffContent {
            get {
				return ResourceManager.GetString ("EdgeSwitch.OffContent", resourceCulture);
			}
		}

		public static string EdgeSwitch_OnContent {
            get {
				return ResourceManager.GetString ("EdgeSwitch.OnContent", resourceCulture);
			}
		}

		public static string EditProfile_ToolTip {
            get {
				return ResourceManager.GetString ("EditProfile_ToolTip", resourceCulture);
			}
		}

		public static string EditProfile_Text {
            get {
				return ResourceManager.GetString ("EditProfile.Text", resourceCulture);
			}
		}

		public static string EndSwitch_ToolTip {
            get {
				return ResourceManager.GetString ("EndSwitch_ToolTip", resourceCulture);
			}
		}

		public static string EndSwitch_Header {
            get {
				return ResourceManager.GetString ("EndSwitch.Header", resourceCulture);
			}
		}

		public static string EndSwitch_OffContent {
            get {
				return ResourceManager.GetString ("EndSwitch.OffContent", resourceCulture);
			}
		}

		public static string EndSwitch_OnContent {
            get {
				return ResourceManager.GetString ("EndSwitch.OnContent", resourceCulture);
			}
		}

		public static string EndSwitchDetection_ToolTip {
            get {
				return ResourceManager.GetString ("EndSwitchDetection_ToolTip", resourceCulture);
			}
		}

		public static string EndSwitchDetection_Text {
            get {
				return ResourceManager.GetString ("EndSwitchDetection.Text", resourceCulture);
			}
		}

		public static string EndSwitchHeader_Text {
            get {
				return ResourceManager.GetString ("EndSwitchHeader.Text", resourceCulture);
			}
		}

		public static string EndSwitchReduceContact_ToolTip {
            get {
				return ResourceManager.GetString ("EndSwitchReduceContact_ToolTip", resourceCulture);
			}
		}

		public static string EndSwitchReduceContact_Text {
            get {
				return ResourceManager.GetString ("EndSwitchReduceContact.Text", resourceCulture);
			}
		}

		public static string EndSwitchSpeed_Text {
            get {
				return ResourceManager.GetString ("EndSwitchSpeed.Text", resourceCulture);
			}
		}

		public static string EndSwitchSpeedAcceleratingOff_Text {
            get {
				return ResourceManager.GetString ("EndSwitchSpeedAcceleratingOff.Text", resourceCulture);
			}
		}

		public static string EndSwitchSpeedAlt_Text {
            get {
				return ResourceManager.GetString ("EndSwitchSpeedAlt.Text", resourceCulture);
			}
		}

		public static string EndSwitchSpeedCombo_ToolTip {
            get {
				return ResourceManager.GetString ("EndSwitchSpeedCombo_ToolTip", resourceCulture);
			}
		}

		public static string EnhanceCursorPrecision_Text {
            get {
				return ResourceManager.GetString ("EnhanceCursorPrecision.Text", resourceCulture);
			}
		}

		public static string EnhanceLess_Text {
            get {
				return ResourceManager.GetString ("EnhanceLess.Text", resourceCulture);
			}
		}

		public static string EnhanceMore_Text {
            get {
				return ResourceManager.GetString ("EnhanceMore.Text", resourceCulture);
			}
		}

		public static string EnterKeyboardShortcut_ToolTip {
            get {
				return ResourceManager.GetString ("EnterKeyboardShortcut_ToolTip", resourceCulture);
			}
		}

		public static string EnterKeyboardShortcut_Text {
            get {
				return ResourceManager.GetString ("EnterKeyboardShortcut.Text", resourceCulture);
			}
		}

		public static string EnterShortcut_Text {
            get {
				return ResourceManager.GetString ("EnterShortcut.Text", resourceCulture);
			}
		}

		public static string EnterSignature {
            get {
				return ResourceManager.GetString ("EnterSignature", resourceCulture);
			}
		}

		public static string EnterSignatureHeader_Text {
            get {
				return ResourceManager.GetString ("EnterSignatureHeader.Text", resourceCulture);
			}
		}

		public static string Error {
            get {
				return ResourceManager.GetString ("Error", resourceCulture);
			}
		}

		public static string Error11 {
            get {
				return ResourceManager.GetString ("Error11", resourceCulture);
			}
		}

		public static string Error12 {
            get {
				return ResourceManager.GetString ("Error12", resourceCulture);
			}
		}

		public static string DeviceNotAccessibleText {
            get {
				return ResourceManager.GetString ("DeviceNotAccessibleText", resourceCulture);
			}
		}

		public static string Error13 {
            get {
				return ResourceManager.GetString ("Error13", resourceCulture);
			}
		}

		public static string Error13_No {
            get {
				return ResourceManager.GetString ("Error13_No", resourceCulture);
			}
		}

		public static string Error13_Yes {
            get {
				return ResourceManager.GetString ("Error13_Yes", resourceCulture);
			}
		}

		public static string Error131 {
            get {
				return ResourceManager.GetString ("Error131", resourceCulture);
			}
		}

		public static string Error13c {
            get {
				return ResourceManager.GetString ("Error13c", resourceCulture);
			}
		}

		public static string ExportProfileToFile_ToolTip {
            get {
				return ResourceManager.GetString ("ExportProfileToFile_ToolTip", resourceCulture);
			}
		}

		public static string FunctionDisabled {
            get {
				return ResourceManager.GetString ("FunctionDisabled", resourceCulture);
			}
		}

		public static string FunctionKeys_Text {
            get {
				return ResourceManager.GetString ("FunctionKeys.Text", resourceCulture);
			}
		}

		public static string Help_ToolTip {
            get {
				return ResourceManager.GetString ("Help_ToolTip", resourceCulture);
			}
		}

		public static string help_url {
            get {
				return ResourceManager.GetString ("help_url", resourceCulture);
			}
		}

		public static string Help_Label {
            get {
				return ResourceManager.GetString ("Help.Label", resourceCulture);
			}
		}

		public static string home_url {
            get {
				return ResourceManager.GetString ("home_url", resourceCulture);
			}
		}

		public static string ImportButton_Content {
            get {
				return ResourceManager.GetString ("ImportButton.Content", resourceCulture);
			}
		}

		public static string ImportProfile_Text {
            get {
				return ResourceManager.GetString ("ImportProfile.Text", resourceCulture);
			}
		}

		public static string ImportProfileFromFile_ToolTip {
            get {
				return ResourceManager.GetString ("ImportProfileFromFile_ToolTip", resourceCulture);
			}
		}

		public static string InternalDontUseUSB_ToolTip {
            get {
				return ResourceManager.GetString ("InternalDontUseUSB_ToolTip", resourceCulture);
			}
		}

		public static string InternalDontUseUSB_Text {
            get {
				return ResourceManager.GetString ("InternalDontUseUSB.Text", resourceCulture);
			}
		}

		public static string KeyboardActivationKeys_ToolTip {
            get {
				return ResourceManager.GetString ("KeyboardActivationKeys_ToolTip", resourceCulture);
			}
		}

		public static string KeyboardActivationKeys_Text {
            get {
				return ResourceManager.GetString ("KeyboardActivationKeys.Text", resourceCulture);
			}
		}

		public static string KeyboardButton_ToolTip {
            get {
				return ResourceManager.GetString ("KeyboardButton_ToolTip", resourceCulture);
			}
		}

		public static string KeyboardButtonFn_ToolTip {
            get {
				return ResourceManager.GetString ("KeyboardButtonFn_ToolTip", resourceCulture);
			}
		}

		public static string KeyboardButtonSwapFunctionKeys_ToolTip {
            get {
				return ResourceManager.GetString ("KeyboardButtonSwapFunctionKeys_ToolTip", resourceCulture);
			}
		}

		public static string KeyboardFnInverted_Text {
            get {
				return ResourceManager.GetString ("KeyboardFnInverted.Text", resourceCulture);
			}
		}

		public static string KeyboardFunction_Text {
            get {
				return ResourceManager.GetString ("KeyboardFunction.Text", resourceCulture);
			}
		}

		public static string KeyboardKey_Text {
            get {
				return ResourceManager.GetString ("KeyboardKey.Text", resourceCulture);
			}
		}

		public static string KeyboardModifierErrorCaption {
            get {
				return ResourceManager.GetString ("KeyboardModifierErrorCaption", resourceCulture);
			}
		}

		public static string KeyboardModifierErrorText {
            get {
				return ResourceManager.GetString ("KeyboardModifierErrorText", resourceCulture);
			}
		}

		public static string KeyboardNoSpaceLeftCaption {
            get {
				return ResourceManager.GetString ("KeyboardNoSpaceLeftCaption", resourceCulture);
			}
		}

		public static string KeyboardNoSpaceLeftText {
            get {
				return ResourceManager.GetString ("KeyboardNoSpaceLeftText", resourceCulture);
			}
		}

		public static string languageLabel_Text {
            get {
				return ResourceManager.GetString ("languageLabel.Text", resourceCulture);
			}
		}

		public static string link_ToolTip {
            get {
				return ResourceManager.GetString ("link_ToolTip", resourceCulture);
			}
		}

		public static string Macros_Text {
            get {
				return ResourceManager.GetString ("Macros.Text", resourceCulture);
			}
		}

		public static string MediaButton {
            get {
				return ResourceManager.GetString ("MediaButton", resourceCulture);
			}
		}

		public static string Multiply_Text {
            get {
				return ResourceManager.GetString ("Multiply.Text", resourceCulture);
			}
		}

		public static string MustReconnectBLE {
            get {
				return ResourceManager.GetString ("MustReconnectBLE", resourceCulture);
			}
		}

		public static string NewFirmware_ToolTip {
            get {
				return ResourceManager.GetString ("NewFirmware_ToolTip", resourceCulture);
			}
		}

		public static string NewFirmwareContent {
            get {
				return ResourceManager.GetString ("NewFirmwareContent", resourceCulture);
			}
		}

		public static string NewFirmwareDialog {
            get {
				return ResourceManager.GetString ("NewFirmwareDialog", resourceCulture);
			}
		}

		public static string NewFirmwareDialogNo {
            get {
				return ResourceManager.GetString ("NewFirmwareDialogNo", resourceCulture);
			}
		}

		public static string NewFirmwareDialogTitle {
            get {
				return ResourceManager.GetString ("NewFirmwareDialogTitle", resourceCulture);
			}
		}

		public static string NewFirmwareDialogYes {
            get {
				return ResourceManager.GetString ("NewFirmwareDialogYes", resourceCulture);
			}
		}

		public static string NewFirmwareErrorDialog {
            get {
				return ResourceManager.GetString ("NewFirmwareErrorDialog", resourceCulture);
			}
		}

		public static string NewFirmwareErrorDialogTitle {
            get {
				return ResourceManager.GetString ("NewFirmwareErrorDialogTitle", resourceCulture);
			}
		}

		public static string NewFirmwareErrorDialogUnknown {
            get {
				return ResourceManager.GetString ("NewFirmwareErrorDialogUnknown", resourceCulture);
			}
		}

		public static string NewLannoVelVersionCaption {
            get {
				return ResourceManager.GetString ("NewLannoVelVersionCaption", resourceCulture);
			}
		}

		public static string NewLannoVelVersionText {
            get {
				return ResourceManager.GetString ("NewLannoVelVersionText", resourceCulture);
			}
		}

		public static string NewProfile_ToolTip {
            get {
				return ResourceManager.GetString ("NewProfile_ToolTip", resourceCulture);
			}
		}

		public static string NewProfile_Label {
            get {
				return ResourceManager.GetString ("NewProfile.Label", resourceCulture);
			}
		}

		public static string No_Content {
            get {
				return ResourceManager.GetString ("No.Content", resourceCulture);
			}
		}

		public static string NoDeviceAttach_Text {
            get {
				return ResourceManager.GetString ("NoDeviceAttach.Text", resourceCulture);
			}
		}

		public static string NoDeviceConnected_Text {
            get {
				return ResourceManager.GetString ("NoDeviceConnected.Text", resourceCulture);
			}
		}

		public static string NoDeviceLink_NavigateUri {
            get {
				return ResourceManager.GetString ("NoDeviceLink.NavigateUri", resourceCulture);
			}
		}

		public static string NoDevicePageLink_Content {
            get {
				return ResourceManager.GetString ("NoDevicePageLink.Content", resourceCulture);
			}
		}

		public static string DeviceNotAccessibleCaption {
            get {
				return ResourceManager.GetString ("DeviceNotAccessibleCaption", resourceCulture);
			}
		}

		public static string OkButtonText {
            get {
				return ResourceManager.GetString ("OkButtonText", resourceCulture);
			}
		}

		public static string OpticsEdgeScrollHeader_Text {
            get {
				return ResourceManager.GetString ("OpticsEdgeScrollHeader.Text", resourceCulture);
			}
		}

		public static string OpticsEndSwitchHeader_Text {
            get {
				return ResourceManager.GetString ("OpticsEndSwitchHeader.Text", resourceCulture);
			}
		}

		public static string OpticsMouseClickFunction_ToolTip {
            get {
				return ResourceManager.GetString ("OpticsMouseClickFunction_ToolTip", resourceCulture);
			}
		}

		public static string OpticsMouseClickFunction_Text {
            get {
				return ResourceManager.GetString ("OpticsMouseClickFunction.Text", resourceCulture);
			}
		}

		public static string OpticsMouseHeader_Text {
            get {
				return ResourceManager.GetString ("OpticsMouseHeader.Text", resourceCulture);
			}
		}

		public static string OpticsMouseInhibitDelay_ToolTip {
            get {
				return ResourceManager.GetString ("OpticsMouseInhibitDelay_ToolTip", resourceCulture);
			}
		}

		public static string OpticsMouseInhibitDelay_Text {
            get {
				return ResourceManager.GetString ("OpticsMouseInhibitDelay.Text", resourceCulture);
			}
		}

		public static string OpticsMouseInvertAxis_ToolTip {
            get {
				return ResourceManager.GetString ("OpticsMouseInvertAxis_ToolTip", resourceCulture);
			}
		}

		public static string OpticsMouseInvertAxis_Text {
            get {
				return ResourceManager.GetString ("OpticsMouseInvertAxis.Text", resourceCulture);
			}
		}

		public static string OpticsMouseSensitivity_ToolTip {
            get {
				return ResourceManager.GetString ("OpticsMouseSensitivity_ToolTip", resourceCulture);
			}
		}

		public static string OpticsMouseSensitivity_Text {
            get {
				return ResourceManager.GetString ("OpticsMouseSensitivity.Text", resourceCulture);
			}
		}

		public static string OpticsMouseSwapButtons_ToolTip {
            get {
				return ResourceManager.GetString ("OpticsMouseSwapButtons_ToolTip", resourceCulture);
			}
		}

		public static string OpticsMouseSwapButtons_Text {
            get {
				return ResourceManager.GetString ("OpticsMouseSwapButtons.Text", resourceCulture);
			}
		}

		public static string OpticsRollerClickFunction_Text {
            get {
				return ResourceManager.GetString ("OpticsRollerClickFunction.Text", resourceCulture);
			}
		}

		public static string OpticsWheelClickFunction_ToolTip {
            get {
				return ResourceManager.GetString ("OpticsWheelClickFunction_ToolTip", resourceCulture);
			}
		}

		public static string OpticsWheelClickFunction_Text {
            get {
				return ResourceManager.GetString ("OpticsWheelClickFunction.Text", resourceCulture);
			}
		}

		public static string OpticsWheelEnable_ToolTip {
            get {
				return ResourceManager.GetString ("OpticsWheelEnable_ToolTip", resourceCulture);
			}
		}

		public static string OpticsWheelEnable_Text {
            get {
				return ResourceManager.GetString ("OpticsWheelEnable.Text", resourceCulture);
			}
		}

		public static string OpticsWheelHeader_Text {
            get {
				return ResourceManager.GetString ("OpticsWheelHeader.Text", resourceCulture);
			}
		}

		public static string OpticsWheelInvertScrollDirection_ToolTip {
            get {
				return ResourceManager.GetString ("OpticsWheelInvertScrollDirection_ToolTip", resourceCulture);
			}
		}

		public static string OpticsWheelInvertScrollDirection_Text {
            get {
				return ResourceManager.GetString ("OpticsWheelInvertScrollDirection.Text", resourceCulture);
			}
		}

		public static string OpticsWheelSensitivity_ToolTip {
            get {
				return ResourceManager.GetString ("OpticsWheelSensitivity_ToolTip", resourceCulture);
			}
		}

		public static string OpticsWheelSensitivity_Text {
            get {
				return ResourceManager.GetString ("OpticsWheelSensitivity.Text", resourceCulture);
			}
		}

		public static string PivotItemAdvanced_Text {
            get {
				return ResourceManager.GetString ("PivotItemAdvanced.Text", resourceCulture);
			}
		}

		public static string PivotItemEdgeScroll_Text {
            get {
				return ResourceManager.GetString ("PivotItemEdgeScroll.Text", resourceCulture);
			}
		}

		public static string PivotItemEndSwitch_Text {
            get {
				return ResourceManager.GetString ("PivotItemEndSwitch.Text", resourceCulture);
			}
		}

		public static string PivotItemKeyboard_Text {
            get {
				return ResourceManager.GetString ("PivotItemKeyboard.Text", resourceCulture);
			}
		}

		public static string PivotItemMiscellaneous_Text {
            get {
				return ResourceManager.GetString ("PivotItemMiscellaneous.Text", resourceCulture);
			}
		}

		public static string PivotItemMouse_Text {
            get {
				return ResourceManager.GetString ("PivotItemMouse.Text", resourceCulture);
			}
		}

		public static string PivotItemShiftFunctions_Text {
            get {
				return ResourceManager.GetString ("PivotItemShiftFunctions.Text", resourceCulture);
			}
		}

		public static string PivotItemSwitchScreen_Text {
            get {
				return ResourceManager.GetString ("PivotItemSwitchScreen.Text", resourceCulture);
			}
		}

		public static string Profile_Text {
            get {
				return ResourceManager.GetString ("Profile.Text", resourceCulture);
			}
		}

		public static string ProfileDefault_Content {
            get {
				return ResourceManager.GetString ("ProfileDefault.Content", resourceCulture);
			}
		}

		public static string ProfileOffice_Content {
            get {
				return ResourceManager.GetString ("ProfileOffice.Content", resourceCulture);
			}
		}

		public static string RemoveProfile_ToolTip {
            get {
				return ResourceManager.GetString ("RemoveProfile_ToolTip", resourceCulture);
			}
		}

		public static string RestoreProfile_Label {
            get {
				return ResourceManager.GetString ("RestoreProfile.Label", resourceCulture);
			}
		}

		public static string rssi_ToolTip {
            get {
				return ResourceManager.GetString ("rssi_ToolTip", resourceCulture);
			}
		}

		public static string Save_Content {
            get {
				return ResourceManager.GetString ("Save.Content", resourceCulture);
			}
		}

		public static string SaveButton_Content {
            get {
				return ResourceManager.GetString ("SaveButton.Content", resourceCulture);
			}
		}

		public static string SaveProfile_ToolTip {
            get {
				return ResourceManager.GetString ("SaveProfile_ToolTip", resourceCulture);
			}
		}

		public static string SaveProfile_Label {
            get {
				return ResourceManager.GetString ("SaveProfile.Label", resourceCulture);
			}
		}

		public static string SaveSignature_Label {
            get {
				return ResourceManager.GetString ("SaveSignature.Label", resourceCulture);
			}
		}

		public static string Settings_Text {
            get {
				return ResourceManager.GetString ("Settings.Text", resourceCulture);
			}
		}

		public static string SettingsClickLevel_Text {
            get {
				return ResourceManager.GetString ("SettingsClickLevel.Text", resourceCulture);
			}
		}

		public static string SettingsClickSound_ToolTip {
            get {
				return ResourceManager.GetString ("SettingsClickSound_ToolTip", resourceCulture);
			}
		}

		public static string SettingsClickSound_Text {
            get {
				return ResourceManager.GetString ("SettingsClickSound.Text", resourceCulture);
			}
		}

		public static string SettingsDeviceName_ToolTip {
            get {
				return ResourceManager.GetString ("SettingsDeviceName_ToolTip", resourceCulture);
			}
		}

		public static string SettingsDeviceName_Text {
            get {
				return ResourceManager.GetString ("SettingsDeviceName.Text", resourceCulture);
			}
		}

		public static string SettingsForgetRadioDevices_ToolTip {
            get {
				return ResourceManager.GetString ("SettingsForgetRadioDevices_ToolTip", resourceCulture);
			}
		}

		public static string SettingsForgetRadioDevices_TT_Content {
            get {
				return ResourceManager.GetString ("SettingsForgetRadioDevices_TT.Content", resourceCulture);
			}
		}

		public static string SettingsForgetRadioDevices_Text {
            get {
				return ResourceManager.GetString ("SettingsForgetRadioDevices.Text", resourceCulture);
			}
		}

		public static string SettingsMacMode_ToolTip {
            get {
				return ResourceManager.GetString ("SettingsMacMode_ToolTip", resourceCulture);
			}
		}

		public static string SettingsMacMode_Text {
            get {
				return ResourceManager.GetString ("SettingsMacMode.Text", resourceCulture);
			}
		}

		public static string SettingsMenuConfig_ToolTip {
            get {
				return ResourceManager.GetString ("SettingsMenuConfig_ToolTip", resourceCulture);
			}
		}

		public static string SettingsMenuConfig_Text {
            get {
				return ResourceManager.GetString ("SettingsMenuConfig.Text", resourceCulture);
			}
		}

		public static string SettingsNeverUseRadio_ToolTip {
            get {
				return ResourceManager.GetString ("SettingsNeverUseRadio_ToolTip", resourceCulture);
			}
		}

		public static string SettingsNeverUseRadio_Text {
            get {
				return ResourceManager.GetString ("SettingsNeverUseRadio.Text", resourceCulture);
			}
		}

		public static string SettingsSwapFunctionKeys_ToolTip {
            get {
				return ResourceManager.GetString ("SettingsSwapFunctionKeys_ToolTip", resourceCulture);
			}
		}

		public static string SettingsSwapFunctionKeys_Text {
            get {
				return ResourceManager.GetString ("SettingsSwapFunctionKeys.Text", resourceCulture);
			}
		}

		public static string SettingsVisualFeedBack_ToolTip {
            get {
				return ResourceManager.GetString ("SettingsVisualFeedBack_ToolTip", resourceCulture);
			}
		}

		public static string SettingsVisualFeedBack_Text {
            get {
				return ResourceManager.GetString ("SettingsVisualFeedBack.Text", resourceCulture);
			}
		}

		public static string ShiftFunctionButtonName {
            get {
				return ResourceManager.GetString ("ShiftFunctionButtonName", resourceCulture);
			}
		}

		public static string ShortCut_CloseButtonText {
            get {
				return ResourceManager.GetString ("ShortCut.CloseButtonText", resourceCulture);
			}
		}

		public static string ShortCut_PrimaryButtonText {
            get {
				return ResourceManager.GetString ("ShortCut.PrimaryButtonText", resourceCulture);
			}
		}

		public static string ShortCut_Title {
            get {
				return ResourceManager.GetString ("ShortCut.Title", resourceCulture);
			}
		}

		public static string shortcutLabel_Text {
            get {
				return ResourceManager.GetString ("shortcutLabel.Text", resourceCulture);
			}
		}

		public static string ShortcutMacro_Text {
            get {
				return ResourceManager.GetString ("ShortcutMacro.Text", resourceCulture);
			}
		}

		public static string ShortCutSelected_Text {
            get {
				return ResourceManager.GetString ("ShortCutSelected.Text", resourceCulture);
			}
		}

		public static string SlectImportButton_Content {
            get {
				return ResourceManager.GetString ("SlectImportButton.Content", resourceCulture);
			}
		}

		public static string SwapButtons_No {
            get {
				return ResourceManager.GetString ("SwapButtons_No", resourceCulture);
			}
		}

		public static string SwapButtons_Text {
            get {
				return ResourceManager.GetString ("SwapButtons_Text", resourceCulture);
			}
		}

		public static string SwapButtons_Yes {
            get {
				return ResourceManager.GetString ("SwapButtons_Yes", resourceCulture);
			}
		}

		public static string SwitchScreenFromBottomLeftEdge_Text {
            get {
				return ResourceManager.GetString ("SwitchScreenFromBottomLeftEdge.Text", resourceCulture);
			}
		}

		public static string SwitchScreenFromBottomRightEdge_Text {
            get {
				return ResourceManager.GetString ("SwitchScreenFromBottomRightEdge.Text", resourceCulture);
			}
		}

		public static string SwitchScreenFromLeftEdge_Text {
            get {
				return ResourceManager.GetString ("SwitchScreenFromLeftEdge.Text", resourceCulture);
			}
		}

		public static string SwitchScreenFromRightEdge_Text {
            get {
				return ResourceManager.GetString ("SwitchScreenFromRightEdge.Text", resourceCulture);
			}
		}

		public static string SwitchScreenInitialX_Text {
            get {
				return ResourceManager.GetString ("SwitchScreenInitialX.Text", resourceCulture);
			}
		}

		public static string SwitchScreenInitialY_Text {
            get {
				return ResourceManager.GetString ("SwitchScreenInitialY.Text", resourceCulture);
			}
		}

		public static string SwitchScreenSlider_ToolTip {
            get {
				return ResourceManager.GetString ("SwitchScreenSlider_ToolTip", resourceCulture);
			}
		}

		public static string SwitchScreenSwitchScreen_Text {
            get {
				return ResourceManager.GetString ("SwitchScreenSwitchScreen.Text", resourceCulture);
			}
		}

		public static string TextString_CloseButtonText {
            get {
				return ResourceManager.GetString ("TextString.CloseButtonText", resourceCulture);
			}
		}

		public static string TextString_PrimaryButtonText {
            get {
				return ResourceManager.GetString ("TextString.PrimaryButtonText", resourceCulture);
			}
		}

		public static string TextString_Title {
            get {
				return ResourceManager.GetString ("TextString.Title", resourceCulture);
			}
		}

		public static string UNKNOWNDONGLE_Text {
            get {
				return ResourceManager.GetString ("UNKNOWNDONGLE.Text", resourceCulture);
			}
		}

		public static string URLdownload {
            get {
				return ResourceManager.GetString ("URLdownload", resourceCulture);
			}
		}

		public static string URLhelp {
            get {
				return ResourceManager.GetString ("URLhelp", resourceCulture);
			}
		}

		public static string URLhomepage {
            get {
				return ResourceManager.GetString ("URLhomepage", resourceCulture);
			}
		}

		public static string USB_Text {
            get {
				return ResourceManager.GetString ("USB.Text", resourceCulture);
			}
		}

		public static string Yes_Content {
            get {
				return ResourceManager.GetString ("Yes.Content", resourceCulture);
			}
		}

		public static string NewFirmwareDialogWarning {
            get {
				return ResourceManager.GetString ("NewFirmwareDialogWarning", resourceCulture);
			}
		}

		public static string InternalEndSwitchStaticSpeed_Text {
            get {
				return ResourceManager.GetString ("InternalEndSwitchStaticSpeed.Text", resourceCulture);
			}
		}

		public static string InternalEndSwitchStaticSpeed_ToolTip {
            get {
				return ResourceManager.GetString ("InternalEndSwitchStaticSpeed_ToolTip", resourceCulture);
			}
		}

		public static string InternalBLESecurityMode_Text {
            get {
				return ResourceManager.GetString ("InternalBLESecurityMode.Text", resourceCulture);
			}
		}

		public static string InternalBLESecurityMode_ToolTip {
            get {
				return ResourceManager.GetString ("InternalBLESecurityMode_ToolTip", resourceCulture);
			}
		}

		public static string InternalBLESecurityModeNone_Text {
            get {
				return ResourceManager.GetString ("InternalBLESecurityModeNone.Text", resourceCulture);
			}
		}

		public static string InternalBLESecurityModeEncrypted_Text {
            get {
				return ResourceManager.GetString ("InternalBLESecurityModeEncrypted.Text", resourceCulture);
			}
		}

		public static string InternalBLESecurityModeKeyboard_Text {
            get {
				return ResourceManager.GetString ("InternalBLESecurityModeKeyboard.Text", resourceCulture);
			}
		}

		public static string InternalBLESecurityModeFixedPin_Text {
            get {
				return ResourceManager.GetString ("InternalBLESecurityModeFixedPin.Text", resourceCulture);
			}
		}

		public static string InternalWheelUsePAxis_Text {
            get {
				return ResourceManager.GetString ("InternalWheelUsePAxis.Text", resourceCulture);
			}
		}

		public static string InternalWheelUsePAxis_ToolTip {
            get {
				return ResourceManager.GetString ("InternalWheelUsePAxis_ToolTip", resourceCulture);
			}
		}

		public static string SettingsCanLockFnKey_Text {
            get {
				return ResourceManager.GetString ("SettingsCanLockFnKey.Text", resourceCulture);
			}
		}

		public static string SettingsCanLockFnKey_ToolTip {
            get {
				return ResourceManager.GetString ("SettingsCanLockFnKey_ToolTip", resourceCulture);
			}
		}

		public static string InternalScrollLevel_Text {
            get {
				return ResourceManager.GetString ("InternalScrollLevel.Text", resourceCulture);
			}
		}

		public static string InternalScrollLevel_ToolTip {
            get {
				return ResourceManager.GetString ("InternalScrollLevel_ToolTip", resourceCulture);
			}
		}

		public static string InternalResetUSBRCOSC_Text {
            get {
				return ResourceManager.GetString ("InternalResetUSBRCOSC.Text", resourceCulture);
			}
		}

		public static string InternalResetUSBRCOSC_ToolTip {
            get {
				return ResourceManager.GetString ("InternalResetUSBRCOSC_ToolTip", resourceCulture);
			}
		}

		public static string InternalResetUSBRCOSC_TT_Content {
            get {
				return ResourceManager.GetString ("InternalResetUSBRCOSC_TT.Content", resourceCulture);
			}
		}

		public static string InternalResetRadioSN_TT_Content {
            get {
				return ResourceManager.GetString ("InternalResetRadioSN_TT.Content", resourceCulture);
			}
		}

		public static string InternalResetRadioSN_Text {
            get {
				return ResourceManager.GetString ("InternalResetRadioSN.Text", resourceCulture);
			}
		}

		public static string InternalResetRadioSN_ToolTip {
            get {
				return ResourceManager.GetString ("InternalResetRadioSN_ToolTip", resourceCulture);
			}
		}

		public static string InternalClickLevel_Text {
            get {
				return ResourceManager.GetString ("InternalClickLevel.Text", resourceCulture);
			}
		}

		public static string InternalClickLevel_ToolTip {
            get {
				return ResourceManager.GetString ("InternalClickLevel_ToolTip", resourceCulture);
			}
		}

		public static string InternalLowBatLimit_Text {
            get {
				return ResourceManager.GetString ("InternalLowBatLimit.Text", resourceCulture);
			}
		}

		public static string InternalLowBatLimit_ToolTip {
            get {
				return ResourceManager.GetString ("InternalLowBatLimit_ToolTip", resourceCulture);
			}
		}

		public static string InternalBLEChannel_Text {
            get {
				return ResourceManager.GetString ("InternalBLEChannel.Text", resourceCulture);
			}
		}

		public static string InternalBLEChannel_ToolTip {
            get {
				return ResourceManager.GetString ("InternalBLEChannel_ToolTip", resourceCulture);
			}
		}

		public static string InternalScaleIndexX_Text {
            get {
				return ResourceManager.GetString ("InternalScaleIndexX.Text", resourceCulture);
			}
		}

		public static string InternalScaleIndexY_Text {
            get {
				return ResourceManager.GetString ("InternalScaleIndexY.Text", resourceCulture);
			}
		}

		public static string InternalScaleIndexZ_Text {
            get {
				return ResourceManager.GetString ("InternalScaleIndexZ.Text", resourceCulture);
			}
		}

		public static string InternalScaleIndexP_Text {
            get {
				return ResourceManager.GetString ("InternalScaleIndexP.Text", resourceCulture);
			}
		}

		public static string InternalScaleIndex_ToolTip {
            get {
				return ResourceManager.GetString ("InternalScaleIndex_ToolTip", resourceCulture);
			}
		}

		public static string InternalKeyboardDelay_Text {
            get {
				return ResourceManager.GetString ("InternalKeyboardDelay.Text", resourceCulture);
			}
		}

		public static string InternalKeyboardDelay_ToolTip {
            get {
				return ResourceManager.GetString ("InternalKeyboardDelay_ToolTip", resourceCulture);
			}
		}

		public static string InternalMouseButtonDelay_Text {
            get {
				return ResourceManager.GetString ("InternalMouseButtonDelay.Text", resourceCulture);
			}
		}

		public static string InternalMouseButtonDelay_ToolTip {
            get {
				return ResourceManager.GetString ("InternalMouseButtonDelay_ToolTip", resourceCulture);
			}
		}

		public static string InternalMediaButtonDelay_Text {
            get {
				return ResourceManager.GetString ("InternalMediaButtonDelay.Text", resourceCulture);
			}
		}

		public static string InternalMediaButtonDelay_ToolTip {
            get {
				return ResourceManager.GetString ("InternalMediaButtonDelay_ToolTip", resourceCulture);
			}
		}

		public static string InternalMouseMoveDelay_Text {
            get {
				return ResourceManager.GetString ("InternalMouseMoveDelay.Text", resourceCulture);
			}
		}

		public static string InternalMouseMoveDelay_ToolTip {
            get {
				return ResourceManager.GetString ("InternalMouseMoveDelay_ToolTip", resourceCulture);
			}
		}

		public static string InternalMouseMoveThresHold_Text {
            get {
				return ResourceManager.GetString ("InternalMouseMoveThresHold.Text", resourceCulture);
			}
		}

		public static string InternalMouseMoveThresHold_ToolTip {
            get {
				return ResourceManager.GetString ("InternalMouseMoveThresHold_ToolTip", resourceCulture);
			}
		}

		public static string InternalMouseSpeedThreshold_Text {
            get {
				return ResourceManager.GetString ("InternalMouseSpeedThreshold.Text", resourceCulture);
			}
		}

		public static string InternalMouseSpeedThreshold_ToolTip {
            get {
				return ResourceManager.GetString ("InternalMouseSpeedThreshold_ToolTip", resourceCulture);
			}
		}

		public static string InternalCompensateClick_Text {
            get {
				return ResourceManager.GetString ("InternalCompensateClick.Text", resourceCulture);
			}
		}

		public static string InternalCompensateClick_ToolTip {
            get {
				return ResourceManager.GetString ("InternalCompensateClick_ToolTip", resourceCulture);
			}
		}

		public static string PivotItemInternal_Text {
            get {
				return ResourceManager.GetString ("PivotItemInternal.Text", resourceCulture);
			}
		}

		public static string PivotItemLiveData_Text {
            get {
				return ResourceManager.GetString ("PivotItemLiveData.Text", resourceCulture);
			}
		}

		public static string LiveDataReadTraceBuffer_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataReadTraceBuffer_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataBattery_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataBattery_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataEdgeScroll_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataEdgeScroll_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataX_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataX_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataY_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataY_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataZ_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataZ_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataP_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataP_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataLeftADC_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataLeftADC_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataRightADC_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataRightADC_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSolarCellADC_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSolarCellADC_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMods_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMods_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataScanCodes_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataScanCodes_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataButtons_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataButtons_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataCenter_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataCenter_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSlaveUartRX_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSlaveUartRX_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSlaveUartTX_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSlaveUartTX_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSlaveUartCRC_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSlaveUartCRC_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSlaveUartMagic_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSlaveUartMagic_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSlaveUartOverflow_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSlaveUartOverflow_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMasterUartRX_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMasterUartRX_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMasterUartTX_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMasterUartTX_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMasterUartMagic_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMasterUartMagic_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMasterUartCRC_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMasterUartCRC_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMasterUartOverflow_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMasterUartOverflow_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSlaveBleRssi_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSlaveBleRssi_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSlaveBleState_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSlaveBleState_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataLastRow_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataLastRow_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataLastColumn_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataLastColumn_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataReportsMouse_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataReportsMouse_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataReportsKeyboard_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataReportsKeyboard_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataReportsMedia_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataReportsMedia_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataReportsPower_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataReportsPower_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataReportsMouseX_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataReportsMouseX_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataReportsMouseY_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataReportsMouseY_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataReportsMouseZ_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataReportsMouseZ_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataReportsMouseP_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataReportsMouseP_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataProgramsRunning_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataProgramsRunning_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataProgramPC_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataProgramPC_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataProgramBGPC_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataProgramBGPC_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataProgramRunning_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataProgramRunning_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataProgramStateState_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataProgramStateState_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataProgramStateBGState_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataProgramStateBGState_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataProgramTimeout_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataProgramTimeout_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataProgramDelay_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataProgramDelay_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataButtonConfigEntryPoint_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataButtonConfigEntryPoint_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataButtonConfigConditions_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataButtonConfigConditions_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataButtonConfigType_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataButtonConfigType_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataProgramsRunningCombo_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataProgramsRunningCombo_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataRestartsMCU_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataRestartsMCU_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataRestartsEngine_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataRestartsEngine_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataTimeStamp_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataTimeStamp_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataInterRequestDelay_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataInterRequestDelay_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataInterUpdateLiveData_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataInterUpdateLiveData_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataInterUpdateEngineData_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataInterUpdateEngineData_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSlaveBleConnectionInterval_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSlaveBleConnectionInterval_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataDeleteLiveDataFile_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataDeleteLiveDataFile_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMouseRegICQ_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMouseRegICQ_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMouseRegFrameAvg_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMouseRegFrameAvg_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMouseRegShutter_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMouseRegShutter_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMouseRegExtra_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMouseRegExtra_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataUpdateOpticalRegisters_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataUpdateOpticalRegisters_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataUpdateBatteryValue_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataUpdateBatteryValue_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataMasterUartResend_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataMasterUartResend_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataSlaveUartResend_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataSlaveUartResend_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataInterUpdateSlaveData_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataInterUpdateSlaveData_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataExtraAdjusted_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataExtraAdjusted_ToolTip", resourceCulture);
			}
		}

		public static string LiveDataExtraClick_ToolTip {
            get {
				return ResourceManager.GetString ("LiveDataExtraClick_ToolTip", resourceCulture);
			}
		}
	}
}
