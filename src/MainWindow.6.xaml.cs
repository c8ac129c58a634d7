/*
 * Refreshes a fixed set of component rows in the main window. Each row is a label whose name ends
 * in "old" plus two buttons whose names end in 1 and 2. The one method, getstatus, walks eighteen
 * keys in a fixed order. For each key found in function_check, it copies the matching Lv value
 * into the label and sets each button's colour and enabled state from a pair of boolean fields.
 * For each key not found, it hides the row. All inputs are fields of the partial class, so they
 * must be filled in before getstatus is called, and they are read only at the moment of the call.
 */
using System;
using System.Linq;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace test1
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Brings every component row in line with the current field values. The eighteen blocks
        /// are independent: none is an else-if of another, so any mix of keys can be present, and
        /// the outcome of one block never feeds the next. The method touches WPF controls directly,
        /// so it has to run on the window's UI thread. Calling it again re-applies Content,
        /// Foreground and IsEnabled from the latest fields, but the hide branches only ever set
        /// Visibility to Hidden.
        /// </summary>
        public void getstatus()
        {
            // Whether the key is present picks one of two branches. If it is present, the row is
            // filled and its buttons are styled; if it is absent, the label and both buttons are
            // hidden. The same shape repeats for every key below.
            if (function_check.Contains("chipset"))
            {
                // Content is assigned once rather than bound, so a later change to chipsetLv shows
                // up only after getstatus runs again.
                chipsetold.Content = chipsetLv;

                // chipsetTF drives btn_chipset2 only. Because the flag is a bool, the if and the
                // else-if together cover both of its values, so exactly one of the two styles is
                // applied on every call.
                if (!chipsetTF)
                {
                    btn_chipset2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_chipset2.IsEnabled = false;
                }
                else if (chipsetTF)
                {
                    // An enabled button gets an orange brush built from RGB 255, 98, 0. A new
                    // SolidColorBrush is created for each enabled button on every call, while the
                    // disabled look reuses the shared DimGray brush.
                    btn_chipset2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_chipset2.IsEnabled = true;
                }

                // btn_chipset1 follows a separate flag, chipset_dTF, so the two buttons of one row
                // can differ. For example, with chipsetTF true and chipset_dTF false, btn_chipset2
                // ends up orange and clickable while btn_chipset1 ends up gray and disabled.
                if (!chipset_dTF)
                {
                    btn_chipset1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_chipset1.IsEnabled = false;
                }
                else if (chipset_dTF)
                {
                    btn_chipset1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_chipset1.IsEnabled = true;
                }
            }
            else
            {
                // Hidden keeps the controls' layout space, unlike Collapsed, so the row leaves a
                // blank gap instead of pulling later rows up. No line in this method sets
                // Visibility to Visible, so the present branch styles the controls without
                // changing their visibility.
                chipsetold.Visibility = Visibility.Hidden;
                btn_chipset2.Visibility = Visibility.Hidden;
                btn_chipset1.Visibility = Visibility.Hidden;
            }
            
            // Same handling for the intelme key. intelmeLv fills intelmeold, intelmeTF styles
            // btn_intelme2, and intelme_dTF styles btn_intelme1.
            if (function_check.Contains("intelme"))
            {
                intelmeold.Content = intelmeLv;

                // If intelmeTF is false, btn_intelme2 turns gray and ignores clicks; if it is
                // true, the button turns orange and accepts them.
                if (!intelmeTF)
                {
                    btn_intelme2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_intelme2.IsEnabled = false;
                }
                else if (intelmeTF)
                {
                    btn_intelme2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_intelme2.IsEnabled = true;
                }

                // The second flag is read independently of the first. Both buttons being enabled,
                // both disabled, or one of each are all reachable states.
                if (!intelme_dTF)
                {
                    btn_intelme1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_intelme1.IsEnabled = false;
                }
                else if (intelme_dTF)
                {
                    btn_intelme1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_intelme1.IsEnabled = true;
                }
            }
            else
            {
                // With intelme missing, the label keeps whatever Content it held before and is
                // only hidden, and the two buttons keep their previous enabled state.
                intelmeold.Visibility = Visibility.Hidden;
                btn_intelme2.Visibility = Visibility.Hidden;
                btn_intelme1.Visibility = Visibility.Hidden;
            }

            // intelrs row: intelrsLv goes to intelrsold, intelrsTF sets btn_intelrs2, and
            // intelrs_dTF sets btn_intelrs1.
            if (function_check.Contains("intelrs"))
            {
                intelrsold.Content = intelrsLv;

                if (!intelrsTF)
                {
                    btn_intelrs2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_intelrs2.IsEnabled = false;
                }
                else if (intelrsTF)
                {
                    btn_intelrs2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_intelrs2.IsEnabled = true;
                }

                // Like every "_dTF" flag here, intelrs_dTF controls only the button ending in 1.
                if (!intelrs_dTF)
                {
                    btn_intelrs1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_intelrs1.IsEnabled = false;
                }
                else if (intelrs_dTF)
                {
                    btn_intelrs1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_intelrs1.IsEnabled = true;
                }
            }
            else
            {
                intelrsold.Visibility = Visibility.Hidden;
                btn_intelrs2.Visibility = Visibility.Hidden;
                btn_intelrs1.Visibility = Visibility.Hidden;
            }

            // vga row. Unlike most blocks, there is no blank line between the label assignment and
            // the first flag test, but the logic is the same: vgaLv, then vgaTF for btn_vga2, then
            // vga_dTF for btn_vga1.
            if (function_check.Contains("vga"))
            {
                vgaold.Content = vgaLv;
                if (!vgaTF)
                {
                    btn_vga2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_vga2.IsEnabled = false;
                }
                else if (vgaTF)
                {
                    btn_vga2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_vga2.IsEnabled = true;
                }

                if (!vga_dTF)
                {
                    btn_vga1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_vga1.IsEnabled = false;
                }
                else if (vga_dTF)
                {
                    btn_vga1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_vga1.IsEnabled = true;
                }
            }
            else
            {
                vgaold.Visibility = Visibility.Hidden;
                btn_vga2.Visibility = Visibility.Hidden;
                btn_vga1.Visibility = Visibility.Hidden;
            }

            // nvga is tested on its own, right after vga, and writes only nvga-named controls.
            // Neither block reads the other's flags or controls.
            if (function_check.Contains("nvga"))
            {
                nvgaold.Content = nvgaLv;
                if (!nvgaTF)
                {
                    btn_nvga2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_nvga2.IsEnabled = false;
                }
                else if (nvgaTF)
                {
                    btn_nvga2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_nvga2.IsEnabled = true;
                }

                if (!nvga_dTF)
                {
                    btn_nvga1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_nvga1.IsEnabled = false;
                }
                else if (nvga_dTF)
                {
                    btn_nvga1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_nvga1.IsEnabled = true;
                }
            }
            else
            {
                nvgaold.Visibility = Visibility.Hidden;
                btn_nvga2.Visibility = Visibility.Hidden;
                btn_nvga1.Visibility = Visibility.Hidden;
            }

            

            // audio row, the first after the two vga-style rows. It follows the same label, then
            // button 2, then button 1 order.
            if (function_check.Contains("audio"))
            {
                audioold.Content = audioLv;

                if (!audioTF)
                {
                    btn_audio2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_audio2.IsEnabled = false;
                }
                else if (audioTF)
                {
                    btn_audio2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_audio2.IsEnabled = true;
                }

                // audio_dTF alone decides btn_audio1. For example, audio_dTF false with audioTF
                // true leaves btn_audio1 gray even though btn_audio2 is active.
                if (!audio_dTF)
                {
                    btn_audio1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_audio1.IsEnabled = false;
                }
                else if (audio_dTF)
                {
                    btn_audio1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_audio1.IsEnabled = true;
                }
            }
            else
            {
                audioold.Visibility = Visibility.Hidden;
                btn_audio2.Visibility = Visibility.Hidden;
                btn_audio1.Visibility = Visibility.Hidden;
            }

            // lan row: lanLv fills lanold, and lanTF and lan_dTF style btn_lan2 and btn_lan1 in
            // that order.
            if (function_check.Contains("lan"))
            {
                lanold.Content = lanLv;

                if (!lanTF)
                {
                    btn_lan2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_lan2.IsEnabled = false;
                }
                else if (lanTF)
                {
                    btn_lan2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_lan2.IsEnabled = true;
                }

                if (!lan_dTF)
                {
                    btn_lan1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_lan1.IsEnabled = false;
                }
                else if (lan_dTF)
                {
                    btn_lan1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_lan1.IsEnabled = true;
                }
            }
            else
            {
                lanold.Visibility = Visibility.Hidden;
                btn_lan2.Visibility = Visibility.Hidden;
                btn_lan1.Visibility = Visibility.Hidden;
            }

            // wifi row: wifiLv fills wifiold, and wifiTF and wifi_dTF style btn_wifi2 and
            // btn_wifi1.
            if (function_check.Contains("wifi"))
            {
                wifiold.Content = wifiLv;

                if (!wifiTF)
                {
                    btn_wifi2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_wifi2.IsEnabled = false;
                }
                else if (wifiTF)
                {
                    btn_wifi2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_wifi2.IsEnabled = true;
                }

                if (!wifi_dTF)
                {
                    btn_wifi1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_wifi1.IsEnabled = false;
                }
                else if (wifi_dTF)
                {
                    btn_wifi1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_wifi1.IsEnabled = true;
                }
            }
            else
            {
                wifiold.Visibility = Visibility.Hidden;
                btn_wifi2.Visibility = Visibility.Hidden;
                btn_wifi1.Visibility = Visibility.Hidden;
            }
            

            // bt row. The key, the Lv and TF fields, and the control names all use "bt" as given.
            if (function_check.Contains("bt"))
            {
                btold.Content = btLv;

                if (!btTF)
                {
                    btn_bt2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_bt2.IsEnabled = false;
                }
                else if (btTF)
                {
                    btn_bt2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_bt2.IsEnabled = true;
                }

                if (!bt_dTF)
                {
                    btn_bt1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_bt1.IsEnabled = false;
                }
                else if (bt_dTF)
                {
                    btn_bt1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_bt1.IsEnabled = true;
                }
            }
            else
            {
                btold.Visibility = Visibility.Hidden;
                btn_bt2.Visibility = Visibility.Hidden;
                btn_bt1.Visibility = Visibility.Hidden;
            }
            

            // usb30 row. The buttons are named by appending 2 and 1 to "usb30", giving btn_usb302
            // and btn_usb301. The 30 is part of the name, not a number the code uses.
            if (function_check.Contains("usb30"))
            {
                // usb30Lv is shown as the label text without any formatting.
                usb30old.Content = usb30Lv;

                if (!usb30TF)
                {
                    btn_usb302.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_usb302.IsEnabled = false;
                }
                else if (usb30TF)
                {
                    btn_usb302.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_usb302.IsEnabled = true;
                }

                if (!usb30_dTF)
                {
                    btn_usb301.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_usb301.IsEnabled = false;
                }
                else if (usb30_dTF)
                {
                    btn_usb301.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_usb301.IsEnabled = true;
                }
            }
            else
            {
                usb30old.Visibility = Visibility.Hidden;
                btn_usb302.Visibility = Visibility.Hidden;
                btn_usb301.Visibility = Visibility.Hidden;
            }

            // Here the key and fields use "Creader" while the controls use "cardreader". A change
            // to this row must touch both spellings: CreaderLv and CreaderTF on one side,
            // cardreaderold and btn_cardreader on the other.
            if (function_check.Contains("Creader"))
            {
                cardreaderold.Content = CreaderLv;

                if (!CreaderTF)
                {
                    btn_cardreader2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_cardreader2.IsEnabled = false;
                }
                else if (CreaderTF)
                {
                    btn_cardreader2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_cardreader2.IsEnabled = true;
                }

                // Creader_dTF, not CreaderTF, enables btn_cardreader1.
                if (!Creader_dTF)
                {
                    btn_cardreader1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_cardreader1.IsEnabled = false;
                }
                else if (Creader_dTF)
                {
                    btn_cardreader1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_cardreader1.IsEnabled = true;
                }
            }
            else
            {
                cardreaderold.Visibility = Visibility.Hidden;
                btn_cardreader2.Visibility = Visibility.Hidden;
                btn_cardreader1.Visibility = Visibility.Hidden;
            }
            

            // touchpad row: touchpadLv fills touchpadold, and touchpadTF and touchpad_dTF drive
            // btn_touchpad2 and btn_touchpad1.
            if (function_check.Contains("touchpad"))
            {
                touchpadold.Content = touchpadLv;

                if (!touchpadTF)
                {
                    btn_touchpad2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_touchpad2.IsEnabled = false;
                }
                else if (touchpadTF)
                {
                    btn_touchpad2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_touchpad2.IsEnabled = true;
                }

                if (!touchpad_dTF)
                {
                    btn_touchpad1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_touchpad1.IsEnabled = false;
                }
                else if (touchpad_dTF)
                {
                    btn_touchpad1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_touchpad1.IsEnabled = true;
                }
            }
            else
            {
                touchpadold.Visibility = Visibility.Hidden;
                btn_touchpad2.Visibility = Visibility.Hidden;
                btn_touchpad1.Visibility = Visibility.Hidden;
            }

            // The "itself" key and its itselfLv, itselfTF and itself_dTF fields drive controls
            // named driversUpdate. The key name and the control names differ, so both must be kept
            // in step when this row changes.
            if (function_check.Contains("itself"))
            {
                driversUpdateold.Content = itselfLv;

                if (!itselfTF)
                {
                    btn_driversUpdate2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_driversUpdate2.IsEnabled = false;
                }
                else if (itselfTF)
                {
                    btn_driversUpdate2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_driversUpdate2.IsEnabled = true;
                }

                // itself_dTF sets btn_driversUpdate1, and itselfTF set btn_driversUpdate2 just
                // above.
                if (!itself_dTF)
                {
                    btn_driversUpdate1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_driversUpdate1.IsEnabled = false;
                }
                else if (itself_dTF)
                {
                    btn_driversUpdate1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_driversUpdate1.IsEnabled = true;
                }
            }
            else
            {
                driversUpdateold.Visibility = Visibility.Hidden;
                btn_driversUpdate2.Visibility = Visibility.Hidden;
                btn_driversUpdate1.Visibility = Visibility.Hidden;
            }
            

            // The "Pswitch" key and its fields map onto the powerSwitch controls: powerSwitchold,
            // btn_powerSwitch2 and btn_powerSwitch1.
            if (function_check.Contains("Pswitch"))
            {
                powerSwitchold.Content = PswitchLv;

                if (!PswitchTF)
                {
                    btn_powerSwitch2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_powerSwitch2.IsEnabled = false;
                }
                else if (PswitchTF)
                {
                    btn_powerSwitch2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_powerSwitch2.IsEnabled = true;
                }

                if (!Pswitch_dTF)
                {
                    btn_powerSwitch1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_powerSwitch1.IsEnabled = false;
                }
                else if (Pswitch_dTF)
                {
                    btn_powerSwitch1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_powerSwitch1.IsEnabled = true;
                }
            }
            else
            {
                powerSwitchold.Visibility = Visibility.Hidden;
                btn_powerSwitch2.Visibility = Visibility.Hidden;
                btn_powerSwitch1.Visibility = Visibility.Hidden;
            }

            // The "usb_backup" key keeps its underscore in the field names usb_backupLv,
            // usb_backupTF and usb_backup_dTF, while the controls drop it as usbBackup.
            if (function_check.Contains("usb_backup"))
            {
                usbBackupold.Content = usb_backupLv;

                if (!usb_backupTF)
                {
                    btn_usbBackup2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_usbBackup2.IsEnabled = false;
                }
                else if (usb_backupTF)
                {
                    btn_usbBackup2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_usbBackup2.IsEnabled = true;
                }

                // The flag usb_backup_dTF has two underscores. It controls btn_usbBackup1, the
                // button ending in 1.
                if (!usb_backup_dTF)
                {
                    btn_usbBackup1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_usbBackup1.IsEnabled = false;
                }
                else if (usb_backup_dTF)
                {
                    btn_usbBackup1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_usbBackup1.IsEnabled = true;
                }
            }
            else
            {
                usbBackupold.Visibility = Visibility.Hidden;
                btn_usbBackup2.Visibility = Visibility.Hidden;
                btn_usbBackup1.Visibility = Visibility.Hidden;
            }
            
            // marco row: marcoLv fills marcoold, and marcoTF and marco_dTF style btn_marco2 and
            // btn_marco1.
            if (function_check.Contains("marco"))
            {
                marcoold.Content = marcoLv;

                if (!marcoTF)
                {
                    btn_marco2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_marco2.IsEnabled = false;
                }
                else if (marcoTF)
                {
                    btn_marco2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_marco2.IsEnabled = true;
                }

                if (!marco_dTF)
                {
                    btn_marco1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_marco1.IsEnabled = false;
                }
                else if (marco_dTF)
                {
                    btn_marco1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_marco1.IsEnabled = true;
                }
            }
            else
            {
                marcoold.Visibility = Visibility.Hidden;
                btn_marco2.Visibility = Visibility.Hidden;
                btn_marco1.Visibility = Visibility.Hidden;
            }

            // osd row: osdLv fills osdold, and osdTF and osd_dTF style btn_osd2 and btn_osd1.
            if (function_check.Contains("osd"))
            {
                osdold.Content = osdLv;

                if (!osdTF)
                {
                    btn_osd2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_osd2.IsEnabled = false;
                }
                else if (osdTF)
                {
                    btn_osd2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_osd2.IsEnabled = true;
                }

                if (!osd_dTF)
                {
                    btn_osd1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_osd1.IsEnabled = false;
                }
                else if (osd_dTF)
                {
                    btn_osd1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_osd1.IsEnabled = true;
                }
            }
            else
            {
                osdold.Visibility = Visibility.Hidden;
                btn_osd2.Visibility = Visibility.Hidden;
                btn_osd1.Visibility = Visibility.Hidden;
            }

            // bios is the only row whose label combines two fields. Its buttons still follow the
            // usual pair of flags, biosTF and bios_dTF.
            if (function_check.Contains("bios"))
            {
                // Joins biosLv and ecLn with " / " between them. For example, biosLv "A1" and ecLn
                // "B2" show as "A1 / B2".
                biosold.Content = biosLv + " / " + ecLn;

                if (!biosTF)
                {
                    btn_bios2.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_bios2.IsEnabled = false;
                }
                else if (biosTF)
                {
                    btn_bios2.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_bios2.IsEnabled = true;
                }

                // bios_dTF alone sets btn_bios1, as in every other row.
                if (!bios_dTF)
                {
                    btn_bios1.Foreground = System.Windows.Media.Brushes.DimGray;
                    btn_bios1.IsEnabled = false;
                }
                else if (bios_dTF)
                {
                    btn_bios1.Foreground = new SolidColorBrush(Color.FromRgb(255, 98, 0));
                    btn_bios1.IsEnabled = true;
                }
            }
            else
            {
                // This is the last block. When bios is absent, its label and both buttons are
                // hidden, and the method then returns without further work.
                biosold.Visibility = Visibility.Hidden;
                btn_bios2.Visibility = Visibility.Hidden;
                btn_bios1.Visibility = Visibility.Hidden;
            }
        }
    }
}
