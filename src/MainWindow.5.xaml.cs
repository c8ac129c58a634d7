/*
 * Compares version strings for a fixed set of items (chipset, intelme, intelrs, vga, nvga, audio,
 * lan, wifi, bt, usb30, Creader, touchpad, itself, Pswitch, usb_backup, marco, osd, plus BIOS and
 * EC) and records the result in one *_dTF flag per item. compare_default sets a flag to true when
 * the version on the item's button differs from its *Lv string. It sets the flag to false when
 * they match or when the item's *_d field is null. Parse or index failures are caught, and each
 * block broadcasts a window message through SendMessage with its own code. que_add puts the names
 * of non-null items into function_check. item_count then reads that queue, without removing
 * anything, and sorts the names into the group lists, so it only sees what que_add has already
 * queued.
 */
using System;
using System.Windows;

namespace test1
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Runs one block per item, each in its own try, so a failure in one block does not stop
        /// the later ones. Every block follows the same rule: a null *_d means false, a null *Lv
        /// means true, and otherwise a dot-separated numeric compare against the item's button
        /// Content. The BIOS/EC block at the end uses a different, hex-based rule.
        /// </summary>
        public void compare_default()
        {
            // chipset_d acts as the gate for the whole block: when it is null, chipset_dTF is
            // forced false and neither version string is read.
            if (chipset_d != null)
            {
                // If anything inside throws (null Content, a non-numeric part, a missing part),
                // the catch broadcasts code 1066 and chipset_dTF keeps its earlier value, because
                // no assignment happens before the failing call.
                try
                {
                    // A missing chipsetLv is treated as a difference, so the flag goes true
                    // without looking at the button text.
                    if (chipsetLv != null)
                    {
                        // Local names btn_chipset and chipset_gove are reused unchanged in every
                        // later block; they always hold the button parts and the *Lv parts of the
                        // current item.
                        string[] btn_chipset = btn_chipset1.Content.ToString().Split('.');
                        string[] chipset_gove = chipsetLv.Split('.');
                        
                        // The loop is bounded by the button's part count only. If chipsetLv has
                        // fewer parts, chipset_gove[i] throws IndexOutOfRangeException and the
                        // catch runs. If it has more, the extra parts are never read, so "1.2"
                        // against "1.2.5" ends as false.
                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            // Each part is parsed as a decimal int, so an empty part (from "1..2"
                            // or an empty Content) or a letter throws FormatException. A part
                            // above 2147483647 throws OverflowException.
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            // Both directions raise the flag, so this tests "different", not
                            // "newer". The compare is numeric, not textual: "2.10" against "2.9"
                            // matches on 2, then 10 > 9 sets true. "2.09" against "2.9" compares 9
                            // with 9 and stays equal.
                            if (x > y)
                            {
                                chipset_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                chipset_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                chipset_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (chipsetLv == null)
                    {
                        chipset_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1066); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (chipset_d == null)
            {
                // No *_d value for this item means the flag is cleared, even if an earlier call
                // had set it.
                chipset_dTF = false;
            }

            // The intelme block follows the chipset rule, pairing intelme_d and intelmeLv with
            // btn_intelme1. Its catch broadcasts 1067, one above chipset's code.
            if (intelme_d != null)
            {
                try
                {
                    // As with chipset, a null intelmeLv counts as a difference and sets
                    // intelme_dTF to true.
                    if (intelmeLv != null)
                    {
                        string[] btn_chipset = btn_intelme1.Content.ToString().Split('.');
                        string[] chipset_gove = intelmeLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                intelme_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                intelme_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                intelme_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (intelmeLv == null)
                    {
                        intelme_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1067); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (intelme_d == null)
            {
                intelme_dTF = false;
            }

            // The intelrs block reads btn_intelrs1 against intelrsLv and broadcasts 1068 on
            // failure. It runs after intelme here, while que_add queues intelrs before intelme.
            if (intelrs_d != null)
            {
                try
                {
                    if (intelrsLv != null)
                    {
                        string[] btn_chipset = btn_intelrs1.Content.ToString().Split('.');
                        string[] chipset_gove = intelrsLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                intelrs_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                intelrs_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                intelrs_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (intelrsLv == null)
                    {
                        intelrs_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1068); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (intelrs_d == null)
            {
                intelrs_dTF = false;
            }

            // The vga block compares btn_vga1 with vgaLv. Its failure code is 1069.
            if (vga_d != null)
            {
                try
                {
                    if (vgaLv != null)
                    {
                        string[] btn_chipset = btn_vga1.Content.ToString().Split('.');
                        string[] chipset_gove = vgaLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                vga_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                vga_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                vga_dTF = false;
                                break;
                            }
                        }

                    }
                    else if (vgaLv == null)
                    {
                        vga_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1069); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (vga_d == null)
            {
                vga_dTF = false;
            }

            // The nvga block is kept separate from vga. It compares btn_nvga1 with nvgaLv and
            // fails with 1070, so both flags can differ.
            if (nvga_d != null)
            {
                try
                {
                    if (nvgaLv != null)
                    {
                        string[] btn_chipset = btn_nvga1.Content.ToString().Split('.');
                        string[] chipset_gove = nvgaLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                nvga_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                nvga_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                nvga_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (nvgaLv == null)
                    {
                        nvga_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1070); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (nvga_d == null)
            {
                nvga_dTF = false;
            }

            // The audio block compares btn_audio1 with audioLv and uses code 1071.
            if (audio_d != null)
            {
                try
                {
                    if (audioLv != null)
                    {
                        string[] btn_chipset = btn_audio1.Content.ToString().Split('.');
                        string[] chipset_gove = audioLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                audio_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                audio_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                audio_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (audioLv == null)
                    {
                        audio_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1071); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (audio_d == null)
            {
                audio_dTF = false;
            }

            // The lan block compares btn_lan1 with lanLv and uses 1072.
            if (lan_d != null)
            {
                try
                {
                    if (lanLv != null)
                    {
                        string[] btn_chipset = btn_lan1.Content.ToString().Split('.');
                        string[] chipset_gove = lanLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                lan_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                lan_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                lan_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (lanLv == null)
                    {
                        lan_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1072); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (lan_d == null)
            {
                lan_dTF = false;
            }

            // The wifi block compares btn_wifi1 with wifiLv and uses 1073.
            if (wifi_d != null)
            {
                try
                {
                    if (wifiLv != null)
                    {
                        string[] btn_chipset = btn_wifi1.Content.ToString().Split('.');
                        string[] chipset_gove = wifiLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                wifi_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                wifi_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                wifi_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (wifiLv == null)
                    {
                        wifi_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1073); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (wifi_d == null)
            {
                wifi_dTF = false;
            }

            // The bt block compares btn_bt1 with btLv and uses 1074.
            if (bt_d != null)
            {
                try
                {
                    if (btLv != null)
                    {
                        string[] btn_chipset = btn_bt1.Content.ToString().Split('.');
                        string[] chipset_gove = btLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                bt_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                bt_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                bt_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (btLv == null)
                    {
                        bt_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1074); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (bt_d == null)
            {
                bt_dTF = false;
            }

            // The usb30 block compares btn_usb301, whose name ends in the digit 1 like the other
            // buttons, with usb30Lv. It uses 1075.
            if (usb30_d != null)
            {
                try
                {
                    if (usb30Lv != null)
                    {
                        string[] btn_chipset = btn_usb301.Content.ToString().Split('.');
                        string[] chipset_gove = usb30Lv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                usb30_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                usb30_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                usb30_dTF = false;
                                break;
                            }
                        }

                    }
                    else if (usb30Lv == null)
                    {
                        usb30_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1075); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (usb30_d == null)
            {
                usb30_dTF = false;
            }

            // The Creader block reads its version from btn_cardreader1, not from a button named
            // after Creader. It uses 1076.
            if (Creader_d != null)
            {
                try
                {
                    if (CreaderLv != null)
                    {
                        string[] btn_chipset = btn_cardreader1.Content.ToString().Split('.');
                        string[] chipset_gove = CreaderLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                Creader_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                Creader_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                Creader_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (CreaderLv == null)
                    {
                        Creader_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1076); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (Creader_d == null)
            {
                Creader_dTF = false;
            }

            // The touchpad block compares btn_touchpad1 with touchpadLv and uses 1077.
            if (touchpad_d != null)
            {
                try
                {
                    if (touchpadLv != null)
                    {
                        string[] btn_chipset = btn_touchpad1.Content.ToString().Split('.');
                        string[] chipset_gove = touchpadLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                touchpad_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                touchpad_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                touchpad_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (touchpadLv == null)
                    {
                        touchpad_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1077); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (touchpad_d == null)
            {
                touchpad_dTF = false;
            }

            // The itself block reads btn_driversUpdate1 against itselfLv and uses 1078.
            if (itself_d != null)
            {
                try
                {
                    if (itselfLv != null)
                    {
                        string[] btn_chipset = btn_driversUpdate1.Content.ToString().Split('.');
                        string[] chipset_gove = itselfLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                itself_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                itself_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                itself_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (itselfLv == null)
                    {
                        itself_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1078); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (itself_d == null)
            {
                itself_dTF = false;
            }

            // The Pswitch block reads btn_powerSwitch1 against PswitchLv and uses 1079.
            if (Pswitch_d != null)
            {
                try
                {
                    if (PswitchLv != null)
                    {
                        string[] btn_chipset = btn_powerSwitch1.Content.ToString().Split('.');
                        string[] chipset_gove = PswitchLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                Pswitch_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                Pswitch_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                Pswitch_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (PswitchLv == null)
                    {
                        Pswitch_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1079); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (Pswitch_d == null)
            {
                Pswitch_dTF = false;
            }

            // The usb_backup block reads btn_usbBackup1 against usb_backupLv and uses 1080.
            if (usb_backup_d != null)
            {
                try
                {
                    if (usb_backupLv != null)
                    {
                        string[] btn_chipset = btn_usbBackup1.Content.ToString().Split('.');
                        string[] chipset_gove = usb_backupLv.Split('.');
                        
                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                usb_backup_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                usb_backup_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                usb_backup_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (usb_backupLv == null)
                    {
                        usb_backup_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1080); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (usb_backup_d == null)
            {
                usb_backup_dTF = false;
            }

            // The marco block compares btn_marco1 with marcoLv and uses 1081.
            if (marco_d != null)
            {
                try
                {
                    if (marcoLv != null)
                    {
                        string[] btn_chipset = btn_marco1.Content.ToString().Split('.');
                        string[] chipset_gove = marcoLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                marco_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                marco_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                marco_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (marcoLv == null)
                    {
                        marco_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1081); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (marco_d == null)
            {
                marco_dTF = false;
            }

            // The osd block is the last one that uses the dotted-decimal rule. It compares
            // btn_osd1 with osdLv and uses 1082.
            if (osd_d != null)
            {
                try
                {
                    if (osdLv != null)
                    {
                        string[] btn_chipset = btn_osd1.Content.ToString().Split('.');
                        string[] chipset_gove = osdLv.Split('.');

                        for (int i = 0; i < btn_chipset.Length; i++)
                        {
                            int x = Convert.ToInt32(btn_chipset[i]);
                            int y = Convert.ToInt32(chipset_gove[i]);

                            if (x > y)
                            {
                                osd_dTF = true;
                                break;
                            }
                            else if (x < y)
                            {
                                osd_dTF = true;
                                break;
                            }
                            else if (i == (btn_chipset.Length - 1) && x == y)
                            {
                                osd_dTF = false;
                                break;
                            }
                        }
                    }
                    else if (osdLv == null)
                    {
                        osd_dTF = true;
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1082); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
            else if (osd_d == null)
            {
                osd_dTF = false;
            }

            // This block is gated on biosLv, not on bios_d as the other blocks are. When biosLv is
            // null, neither bios_dTF nor ec_dTF is touched and both keep their previous values.
            if (biosLv != null)
            {
                // The BIOS part and the EC part are in separate try blocks. A failure in the BIOS
                // part broadcasts 1083 and still lets the EC part and the merge below run.
                try
                {
                    // When bios_d is null, the BIOS compare is skipped. bios_dTF keeps its earlier
                    // value and can still be changed by the merge with ec_dTF below.
                    if (bios_d != null)
                    {
                        // Both strings are split on '/' and their pieces joined back without
                        // separators, so that the whole value is compared as one integer. Example:
                        // "4/07/9" becomes "4079".
                        string[] gove_bios = biosLn.Split('/');
                        string[] des_bios = bios_d.Split('/');
                        string a = null, b = null;

                        // The loop is bounded by biosLn's piece count. If bios_d has fewer pieces,
                        // des_bios[i] throws and the BIOS part falls into the 1083 catch.
                        for (int i = 0; i < gove_bios.Length; i++)
                        {
                            // a and b start as null, and string concatenation treats null as
                            // empty, so the first piece starts the string cleanly.
                            a += gove_bios[i];
                            b += des_bios[i];
                        }

                        // Convert.ToInt32 throws OverflowException once the joined digits exceed
                        // 2147483647, and FormatException on any non-digit. Both lead to the 1083
                        // catch.
                        if (Convert.ToInt32(a) > Convert.ToInt32(b))
                        {
                            bios_dTF = true;
                        }
                        else if (Convert.ToInt32(a) < Convert.ToInt32(b))
                        {
                            // As with the dotted blocks, a lower or a higher value both count as
                            // different.
                            bios_dTF = true;
                        }
                        else if (Convert.ToInt32(a) == Convert.ToInt32(b))
                        {
                            // g_b is the text after the last '.' in biosLv. Example: "A.B.R12T3"
                            // gives "R12T3". When biosLv has no '.', LastIndexOf returns -1 and
                            // g_b is the whole string.
                            string g_b = biosLv.Substring(biosLv.LastIndexOf(".") + 1, biosLv.Length - biosLv.LastIndexOf(".") - 1);
                            // d_b is cut from btn_bios1.Content, but its start and length come
                            // from the last '.' in btn_bios1.Tag. The result depends on Tag and
                            // Content having that '.' at the same offset, and a mismatch can throw
                            // ArgumentOutOfRangeException.
                            string d_b = btn_bios1.Content.ToString().Substring(btn_bios1.Tag.ToString().LastIndexOf(".") + 1, btn_bios1.Tag.ToString().Length - btn_bios1.Tag.ToString().LastIndexOf(".") - 1);

                            // Everything from the last 'T' onward is dropped. Example: "R12T3"
                            // becomes "R12".
                            if (g_b.Contains("T")) { g_b = g_b.Substring(0, g_b.LastIndexOf("T")); }
                            if (d_b.Contains("T")) { d_b = d_b.Substring(0, d_b.LastIndexOf("T")); }
                            // One leading 'R' is removed, so "R12" becomes "12". If a value is
                            // empty at this point, Substring(0, 1) throws and the 1083 catch runs.
                            if (g_b.Substring(0, 1) == "R") { g_b = g_b.Substring(1, g_b.Length - 1); }
                            if (d_b.Substring(0, 1) == "R") { d_b = d_b.Substring(1, d_b.Length - 1); }

                            if (g_b.Substring(g_b.Length - 1, 1) == "R" || d_b.Substring(d_b.Length - 1, 1) == "R")
                            {
                                bios_dTF = false;
                                if (biosLv == biostemp_d) { btn_bios1.Tag = biostemp_d; }
                            }
                            else if (Convert.ToInt32(g_b, 16) == Convert.ToInt32(d_b, 16))
                            {
                                bios_dTF = false;
                            }
                            else if (Convert.ToInt32(g_b, 16) != Convert.ToInt32(d_b, 16))
                            {
                                bios_dTF = true;
                            }
                        }
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1083); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }

                try
                {
                    // ecLn gates the EC compare. ec_d is not checked for null, so a null ec_d
                    // throws NullReferenceException on Contains and the catch broadcasts 1084.
                    if (ecLn != null)
                    {
                        // When both values contain 'T', each is read as two hex fields. The first
                        // runs from index 1 up to the first 'T', which skips the first character;
                        // the second is everything after that 'T'.
                        if (ecLn.Contains("T") && ec_d.Contains("T"))
                        {
                            int gou_ecLn = ecLn.IndexOf("T");
                            int gou_ec_d = ec_d.IndexOf("T");

                            // Example: "X1AT05" against "Y01aT5" reads 1A against 01a (26 = 26),
                            // then 05 against 5 (5 = 5), giving false. The first characters, X and
                            // Y, are never compared.
                            if (Convert.ToInt32(ecLn.Substring(1, gou_ecLn - 1), 16) == Convert.ToInt32(ec_d.Substring(1, gou_ec_d - 1), 16))
                            {
                                if (Convert.ToInt32(ecLn.Substring(gou_ecLn + 1, ecLn.Length - (gou_ecLn + 1)), 16) == Convert.ToInt32(ec_d.Substring(gou_ec_d + 1, ec_d.Length - (gou_ec_d + 1)), 16))
                                {
                                    ec_dTF = false;
                                }
                                else
                                {
                                    ec_dTF = true;
                                }
                            }
                            else
                            {
                                // When the first hex field differs, the tail after 'T' is not
                                // parsed at all.
                                ec_dTF = true;
                            }
                        }
                        else if (ec_d.Contains("T"))
                        {
                            // A 'T' in only one of the two values is always a difference, whatever
                            // the digits are.
                            ec_dTF = true;
                        }
                        else if (ecLn.Contains("T"))
                        {
                            ec_dTF = true;
                        }
                        else if (Convert.ToInt32(ec_d.Substring(1, ec_d.Length - 1), 16) == Convert.ToInt32(ecLn.Substring(1, ecLn.Length - 1), 16))
                        {
                            // With no 'T' in either value, everything from index 1 onward is one
                            // hex number. Example: "X0F" against "Y15" gives 15 against 21 and
                            // sets true.
                            ec_dTF = false;
                        }
                        else if (Convert.ToInt32(ec_d.Substring(1, ec_d.Length - 1), 16) < Convert.ToInt32(ecLn.Substring(1, ecLn.Length - 1), 16))
                        {
                            ec_dTF = true;
                        }
                        else if (Convert.ToInt32(ec_d.Substring(1, ec_d.Length - 1), 16) > Convert.ToInt32(ecLn.Substring(1, ecLn.Length - 1), 16))
                        {
                            ec_dTF = true;
                        }

                        // Inside this block both conditions already hold, because biosLv and ecLn
                        // were checked above, so the merge always runs once the EC compare
                        // finishes.
                        if (biosLv != null && ecLn != null)
                        {
                            // bios_dTF becomes the combined result: it stays false only when both
                            // the BIOS and the EC compare found a match, and any difference in
                            // either makes it true.
                            if (bios_dTF == false && ec_dTF == false) { bios_dTF = false; }
                            else { bios_dTF = true; }
                        }
                    }
                }
                catch { UIntPtr ptr = new UIntPtr(1084); SendMessage(HWND_BROADCAST, MSG_SHOW, ptr, IntPtr.Zero); }
            }
        }

        /// <summary>
        /// Adds one name per item whose field is non-null to function_check, in a fixed order that
        /// groups related items together. Nothing here empties the queue, so calling it again
        /// appends each name a second time.
        /// </summary>
        public void que_add()
        {
            // Only the bare item field is checked here, not the *_d or *dTF fields that
            // compare_default uses, so an item is queued even when its flag is false.
            if (chipset != null) { function_check.Enqueue("chipset"); }
            if (intelrs != null) { function_check.Enqueue("intelrs"); }
            if (intelme != null) { function_check.Enqueue("intelme"); }

            if (vga != null) { function_check.Enqueue("vga"); }
            if (nvga != null) { function_check.Enqueue("nvga"); }

            if (audio != null) { function_check.Enqueue("audio"); }

            if (lan != null) { function_check.Enqueue("lan"); }
            if (wifi != null) { function_check.Enqueue("wifi"); }
            if (bt != null) { function_check.Enqueue("bt"); }

            if (Creader != null) { function_check.Enqueue("Creader"); }
            if (usb30 != null) { function_check.Enqueue("usb30"); }
            if (touchpad != null) { function_check.Enqueue("touchpad"); }

            if (osd != null) { function_check.Enqueue("osd"); }

            if (itself != null) { function_check.Enqueue("itself"); }
            if (Pswitch != null) { function_check.Enqueue("Pswitch"); }
            if (usb_backup != null) { function_check.Enqueue("usb_backup"); }
            if (marco != null) { function_check.Enqueue("marco"); }

            // BIOS is queued only when biosLv is set and btn_bios2 already has Content. The name
            // is added last, after every other item.
            if (biosLv != null && btn_bios2.Content != null)
            {
                function_check.Enqueue("bios");
            }
        }

        /// <summary>
        /// Walks function_check and adds an entry to one group list per queued name, so each list's
        /// length equals the number of its names found in the queue. The queue is only enumerated,
        /// not dequeued, so its contents remain for later use.
        /// </summary>
        public void item_count()
        {
            // Every branch is an independent if, but each name matches at most one string, so each
            // queued name adds exactly one entry. A name that matches none of these strings is
            // ignored.
            foreach (string x in function_check)
            {
                // chipset_group collects chipset, intelrs and intelme, the three names que_add
                // queues first.
                if (x == "chipset") { chipset_group.Add("chipset"); }
                if (x == "intelrs") { chipset_group.Add("intelrs"); }
                if (x == "intelme") { chipset_group.Add("intelme"); }

                // vga_group takes both vga and nvga, so its length can be 0, 1 or 2.
                if (x == "vga") { vga_group.Add("vga"); }
                if (x == "nvga") { vga_group.Add("nvga"); }

                // audio_group receives the fixed string literal written here rather than x. Code
                // that looks for the string "audio" in this list will not find it.
                if (x == "audio") { audio_group.Add("aduio"); }

                // communication_group gathers lan, wifi and bt.
                if (x == "lan") { communication_group.Add("lan"); }
                if (x == "wifi") { communication_group.Add("wifi"); }
                if (x == "bt") { communication_group.Add("bt"); }

                // device_group gathers Creader, usb30 and touchpad.
                if (x == "Creader") { device_group.Add("Creader"); }
                if (x == "usb30") { device_group.Add("usb30"); }
                if (x == "touchpad") { device_group.Add("touchpad"); }

                if (x == "osd") { osd_group.Add("osd"); }

                // other_group gathers itself, Pswitch, usb_backup and marco, up to four entries
                // per pass.
                if (x == "itself") { other_group.Add("itself"); }
                if (x == "Pswitch") { other_group.Add("Pswitch"); }
                if (x == "usb_backup") { other_group.Add("usb_backup"); }
                if (x == "marco") { other_group.Add("marco"); }

                // bios_group only gets an entry when que_add's two BIOS conditions held at the
                // time it ran.
                if (x == "bios") { bios_group.Add("bios"); }
            }
        }
    }
}
