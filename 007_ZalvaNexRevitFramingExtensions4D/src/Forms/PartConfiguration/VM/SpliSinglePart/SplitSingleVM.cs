/*
 * Shows one modeless, topmost split-part window and remembers the horizontal sheathing placement
 * direction between openings. ShowSpliPartForm restores the direction from an XML file, opens the
 * window with this instance as its DataContext and stores the window in a static field. That field
 * alone prevents a second window. FormClosing clears it, sends an Escape key press and saves this
 * instance back to the same file. Load and save errors are swallowed.
 */
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.Model;
using ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.View;
using ZalvaNex.Revit.WPFStyles.Base;
using AppDomainUtils = ZalvaNex.Utilities.AppDomainUtils;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using WindowsInput;
using WindowsInput.Native;
using ZalvaNex.Common.UI;
using Localization = Ac.Mui.Localization;

namespace ZalvaNex.Revit.FramingExtensions4D.Forms.PartConfiguration.VM.SpliSinglePart
{
    public class SplitSingleVM
    {
        private HorizontalSheathingDirection horizontalSheatingPlacementDirection;
        public HorizontalSheathingDirection HorizontalSheatingPlacementDirection
        {
            get => horizontalSheatingPlacementDirection;
            set
            {
                horizontalSheatingPlacementDirection = value;
                // Every assignment also updates the static copy, including the restore from file
                // and the assignment XmlSerializer makes while deserializing.
                LastPickedHorizontalSheatingPlacementDirection = value;
            }
        }


        [XmlIgnore]
        public static HorizontalSheathingDirection LastPickedHorizontalSheatingPlacementDirection;
        /// <summary>
        /// Non-null exactly while a window opened by ShowSpliPartForm has not yet started closing.
        /// </summary>
        [XmlIgnore]
        public static SpliSinglePartForm modelessSplitForm;

        [XmlIgnore]
        public ICommand CloseCommand
        {
            get
            {
                return new RelayCommandWithRS(new Action<object>(o =>
                {
                    // The command parameter must be a Window, or this cast throws.
                    var window = (Window)o;
                    window.Close();
                }));
            }
        }

        public bool ShowSpliPartForm()
        {
            // Returns false and leaves the existing window as it is when one is already open.
            if (!IsFormShowing())
            {
                try
                {
                    // A missing or unreadable file leaves the current direction unchanged, because
                    // the catch ignores it.
                    SplitSingleVM serializedModel = AppDomainUtils.ApplicationData.DeserializeXml(typeof(SplitSingleVM),"SplitSingleWindowDataSettings.xml") as SplitSingleVM;
                    if (serializedModel != null)
                    {
                        HorizontalSheatingPlacementDirection = serializedModel.HorizontalSheatingPlacementDirection;
                    }
                }
                catch { /*Ignored*/}

                modelessSplitForm = new SpliSinglePartForm();
                modelessSplitForm.DataContext = this;
                modelessSplitForm.Title = Localization.GetString("globalMessageSelectPartToSplit");
                RevitOwnerWindowHandler.SetOwner(modelessSplitForm);
                // Window placement goes to its own settings file, separate from the data file used
                // for the direction.
                ConfigurabelWindowSettingsAutomatic.BindWindowSettingsToFile(modelessSplitForm, "SplitSingleWindowSettings.xml");
                // Registered before Show, so the cleanup runs on every close path, including
                // Close() and CloseCommand.
                modelessSplitForm.Closing += FormClosing;
                modelessSplitForm.Topmost = true;
                // Together with Topmost, this keeps the window in front without taking focus when
                // it appears.
                modelessSplitForm.ShowActivated = false;
                modelessSplitForm.Show();
                return true;
            }
            return false;
        }

        public static bool IsFormShowing()
        {
            return modelessSplitForm != null;
        }
        /// <summary>
        /// Goes through the Closing event, which resets the static field.
        /// </summary>
        public void Close()
        {
            if (IsFormShowing())
            {
                modelessSplitForm.Close();
            }
        }

        public void FormClosing(object sender, CancelEventArgs e)
        {
            try
            {
                Window w = (Window)sender;
                // Cleared first, so IsFormShowing reports false even if the key press or the save
                // throws.
                modelessSplitForm = null;
                InputSimulator simulator = new InputSimulator();
                // Sends a synthetic Escape key press to whichever window then has keyboard focus.
                simulator.Keyboard.KeyPress(VirtualKeyCode.ESCAPE);
                // The direction picked is offered again when the form next opens.
                AppDomainUtils.ApplicationData.SerializeXml(this, "SplitSingleWindowDataSettings.xml");
            }
            catch
            {
                //Ignore
            }
        }
    }
}
