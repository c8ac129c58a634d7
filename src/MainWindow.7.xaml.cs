/*
 * Stacks the main window's image tiles vertically and chooses their pictures, sizes and visibility
 * from fields and lists set elsewhere in the class. Each tile's top margin is the previous
 * element's top margin plus its height, with thin line elements between groups, so the blocks must
 * run in the order written. A tile whose field is null or whose group is empty is hidden, but most
 * hidden tiles still get a margin so the next tile can anchor on them. When dpi equals the string
 * "240", most sizes are multiplied by 0.7 and many gaps gain one extra unit.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace test1
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        #region 主視窗圖片位置
        /// <summary>
        /// Must run after chipset_group, vga_group, bios_group, dpi and the per-feature fields are
        /// filled, because every visibility and size decision reads them. Scaling uses *=, so each
        /// tile's final size depends on the Width and Height it had on entry.
        /// </summary>
        public void piclocation()
        {
            // Only the exact string "240" selects the smaller layout; any other value, including
            // null, takes the default branch.
            if (dpi != "240")
            {
                chipset_ground.Margin = new Thickness(30, 96, 0, 0);
            }
            else if (dpi == "240")
            {
                chipset_ground.Margin = new Thickness(20, 68, 0, 0);
            }

            // Only counts of 1, 2 or 3 set a size and picture; for any other count the chipset
            // tile keeps its previous Width, Height and Source, and the layout below builds on
            // those.
            if (chipset_group.Count == 1)
            {
                if (dpi != "240")
                {
                    chipset_ground.Width = 294;
                    chipset_ground.Height = 38;
                }
                else if (dpi == "240")
                {
                    chipset_ground.Width = 294 * 0.7;
                    chipset_ground.Height = 38 * 0.7;
                }
                // At the default size the tile heights grow with the count (38, 76, 112), so each
                // entry adds roughly one row to the image.
                chipset_ground.Source = new BitmapImage(new Uri("IMG/chipset01.png", UriKind.Relative));
            }
            else if (chipset_group.Count == 2)
            {
                if (dpi != "240")
                {
                    chipset_ground.Width = 294;
                    chipset_ground.Height = 76;
                }
                else if (dpi == "240")
                {
                    chipset_ground.Width = 294 * 0.7;
                    chipset_ground.Height = 76 * 0.7;
                }
                chipset_ground.Source = new BitmapImage(new Uri("IMG/chipset02.png", UriKind.Relative));
            }
            else if (chipset_group.Count == 3)
            {
                if (dpi != "240")
                {
                    chipset_ground.Width = 294;
                    chipset_ground.Height = 112;
                }
                else if (dpi == "240")
                {
                    chipset_ground.Width = 294 * 0.7;
                    chipset_ground.Height = 112 * 0.7;
                }
                chipset_ground.Source = new BitmapImage(new Uri("IMG/chipset03.png", UriKind.Relative));
                // Only the three-entry image gets Uniform stretch; the other counts keep whatever
                // Stretch the element already had.
                chipset_ground.Stretch = System.Windows.Media.Stretch.Uniform;
            }

            // The separator overlaps the chipset tile by 3 units and is inset by 3. Example with
            // two entries at default size: left 30 + 3 = 33, top 96 + 76 - 3 = 169.
            line1.Margin = new Thickness(chipset_ground.Margin.Left + 3, chipset_ground.Margin.Top + chipset_ground.Height - 3, 0, 0);
            // The graphics tile starts right under the separator, so with the example above its
            // top is 169 plus line1's height.
            vga_ground.Margin = new Thickness(chipset_ground.Margin.Left, line1.Margin.Top + line1.Height, 0, 0);

            // A single graphics entry is always 294 by 38, with no 0.7 scaling. The picture
            // depends on which of vga and nvga is set; if both or neither are set, Source is left
            // as it was.
            if (vga_group.Count == 1)
            {
                vga_ground.Width = 294;
                vga_ground.Height = 38;
                if (vga != null && nvga == null)
                {
                    vga_ground.Source = new BitmapImage(new Uri("IMG/vga01.png", UriKind.Relative));
                }
                else if (vga == null && nvga != null)
                {
                    vga_ground.Source = new BitmapImage(new Uri("IMG/vga02.png", UriKind.Relative));
                }
            }
            else if (vga_group.Count == 2)
            {
                // A count other than 1 or 2 leaves the graphics tile's size and picture unchanged.
                if (dpi != "240")
                {
                    vga_ground.Width = 294;
                    vga_ground.Height = 75;
                }
                else if (dpi == "240")
                {
                    vga_ground.Width = 294 * 0.7;
                    vga_ground.Height = 75 * 0.7;
                }
                vga_ground.Source = new BitmapImage(new Uri("IMG/vga03.png", UriKind.Relative));
            }

            // Placed 3 units above the bottom edge of the graphics tile, mirroring line1's overlap
            // with the chipset tile.
            line2.Margin = new Thickness(chipset_ground.Margin.Left + 3, vga_ground.Margin.Top + vga_ground.Height - 3, 0, 0);

            // From here down each feature tile reads the margin of the element above it, so
            // reordering these blocks changes the stacking.
            if (audio != null)
            {
                audio_bg.Visibility = Visibility.Visible;
                if (dpi != "240")
                {
                    audio_bg.Margin = new Thickness(chipset_ground.Margin.Left, line2.Margin.Top + 3, 0, 0);
                    // line3 sits flush under the audio tile with no overlap, unlike line1 and
                    // line2.
                    line3.Margin = new Thickness(chipset_ground.Margin.Left + 3, audio_bg.Margin.Top + audio_bg.Height, 0, 0);
                }
                else if (dpi == "240")
                {
                    audio_bg.Margin = new Thickness(chipset_ground.Margin.Left, line2.Margin.Top + 2, 0, 0);
                    // The audio tile is scaled after its margin is set, but before line3 reads its
                    // height, so line3 uses the reduced height.
                    audio_bg.Width *= 0.7;
                    audio_bg.Height *= 0.7;
                    line3.Margin = new Thickness(chipset_ground.Margin.Left + 3, audio_bg.Margin.Top + audio_bg.Height, 0, 0);
                }
            }
            else if (audio == null)
            {
                audio_bg.Visibility = Visibility.Hidden;
                line3.Visibility = Visibility.Hidden;
                // With no audio tile, line3 is hidden and moved onto line2, so the network tile
                // below anchors just under line2 instead of leaving a gap.
                line3.Margin = line2.Margin;
            }
            if (lan != null)
            {
                lan_bg.Visibility = Visibility.Visible;
                if (dpi != "240")
                {
                    // The default branch has no extra unit; the "240" branch below adds 1 to the
                    // same sum.
                    lan_bg.Margin = new Thickness(chipset_ground.Margin.Left, line3.Margin.Top + line3.Height, 0, 0);
                }
                else if (dpi == "240")
                {
                    lan_bg.Width *= 0.7;
                    lan_bg.Height *= 0.7;
                    lan_bg.Margin = new Thickness(chipset_ground.Margin.Left, line3.Margin.Top + line3.Height + 1, 0, 0);
                }
            }
            else if (lan == null)
            {
                lan_bg.Visibility = Visibility.Hidden;
                // Even when hidden, the network tile keeps a slot margin (its height is not
                // added), so the wireless tile can sit where it would have been.
                lan_bg.Margin = new Thickness(chipset_ground.Margin.Left, line3.Margin.Top + line3.Height, 0, 0);
            }


            if (wifi != null)
            {
                wifi_bg.Visibility = Visibility.Visible;
                if (dpi != "240")
                {
                    wifi_bg.Margin = new Thickness(chipset_ground.Margin.Left, lan_bg.Margin.Top + lan_bg.Height, 0, 0);
                }
                else if (dpi == "240")
                {
                    wifi_bg.Width *= 0.7;
                    wifi_bg.Height *= 0.7;
                    wifi_bg.Margin = new Thickness(chipset_ground.Margin.Left, lan_bg.Margin.Top + lan_bg.Height + 1, 0, 0);
                }
            }
            else if (wifi == null)
            {
                wifi_bg.Visibility = Visibility.Hidden;
                // A hidden wireless tile copies the network tile's margin; the next tile then adds
                // wifi_bg.Height to it, so the hidden tile's height still takes up space.
                wifi_bg.Margin = lan_bg.Margin;
            }

            if (bt != null)
            {
                bt_bg.Visibility = Visibility.Visible;
                if (dpi != "240")
                {
                    bt_bg.Margin = new Thickness(chipset_ground.Margin.Left, wifi_bg.Margin.Top + wifi_bg.Height, 0, 0);
                    // line4 closes this group directly under the Bluetooth tile.
                    line4.Margin = new Thickness(chipset_ground.Margin.Left + 3, bt_bg.Margin.Top + bt_bg.Height, 0, 0);
                }
                else if (dpi == "240")
                {
                    bt_bg.Width *= 0.7;
                    bt_bg.Height *= 0.7;
                    bt_bg.Margin = new Thickness(chipset_ground.Margin.Left, wifi_bg.Margin.Top + wifi_bg.Height + 1, 0, 0);
                    line4.Margin = new Thickness(chipset_ground.Margin.Left + 3, bt_bg.Margin.Top + bt_bg.Height + 1, 0, 0);
                }
            }
            else if (bt == null)
            {
                bt_bg.Visibility = Visibility.Hidden;
                bt_bg.Margin = wifi_bg.Margin;
                // Without the Bluetooth tile, line4 is placed under the wireless tile, with no
                // extra unit even at "240".
                line4.Margin = new Thickness(chipset_ground.Margin.Left + 3, wifi_bg.Margin.Top + wifi_bg.Height, 0, 0);
            }

            if (usb30 != null)
            {
                usb30_bg.Visibility = Visibility.Visible;
                // The margin is set before scaling in both dpi cases, so only the size changes at
                // "240".
                usb30_bg.Margin = new Thickness(chipset_ground.Margin.Left, line4.Margin.Top + line4.Height, 0, 0);
                if (dpi == "240")
                {
                    usb30_bg.Width *= 0.7;
                    usb30_bg.Height *= 0.7;
                }
            }
            else if (usb30 == null)
            {
                usb30_bg.Visibility = Visibility.Hidden;
                usb30_bg.Margin = new Thickness(chipset_ground.Margin.Left, line4.Margin.Top + line4.Height, 0, 0);
            }

            if (Creader != null)
            {
                cardreader_bg.Visibility = Visibility.Visible;
                // Card reader placement depends on whether the USB 3.0 tile is shown, not on its
                // own dpi branch.
                if (usb30 == null)
                {
                    // With the USB 3.0 tile hidden, the card reader takes its slot, offset only 1
                    // unit below that tile's top.
                    cardreader_bg.Margin = new Thickness(usb30_bg.Margin.Left, usb30_bg.Margin.Top + 1, 0, 0);
                }
                else if (usb30 != null)
                {
                    cardreader_bg.Margin = new Thickness(usb30_bg.Margin.Left, usb30_bg.Margin.Top + usb30_bg.Height, 0, 0);
                }

                if (dpi == "240")
                {
                    cardreader_bg.Width *= 0.7;
                    cardreader_bg.Height *= 0.7;
                }

            }
            else if (Creader == null)
            {
                cardreader_bg.Visibility = Visibility.Hidden;
                // A hidden card reader copies the USB 3.0 tile's margin, and the touchpad below
                // still adds cardreader_bg.Height to it.
                cardreader_bg.Margin = usb30_bg.Margin;
            }

            if (touchpad != null)
            {
                touchpad_bg.Visibility = Visibility.Visible;
                if (dpi != "240")
                {
                    // line5 ends this group right under the touchpad tile.
                    touchpad_bg.Margin = new Thickness(chipset_ground.Margin.Left, cardreader_bg.Margin.Top + cardreader_bg.Height, 0, 0);
                    line5.Margin = new Thickness(chipset_ground.Margin.Left + 3, touchpad_bg.Margin.Top + touchpad_bg.Height, 0, 0);
                }
                else if (dpi == "240")
                {
                    touchpad_bg.Width *= 0.7;
                    touchpad_bg.Height *= 0.7;
                    touchpad_bg.Margin = new Thickness(chipset_ground.Margin.Left, cardreader_bg.Margin.Top + cardreader_bg.Height + 1, 0, 0);
                    line5.Margin = new Thickness(chipset_ground.Margin.Left + 3, touchpad_bg.Margin.Top + touchpad_bg.Height + 1, 0, 0);
                }
            }
            else if (touchpad == null)
            {
                touchpad_bg.Visibility = Visibility.Hidden;
                touchpad_bg.Margin = cardreader_bg.Margin;
                // Without a touchpad, line5 moves up under the card reader tile, again with no
                // extra unit at "240".
                line5.Margin = new Thickness(chipset_ground.Margin.Left + 3, cardreader_bg.Margin.Top + cardreader_bg.Height, 0, 0);
            }

            if (bios_group.Count != 0)
            {
                bios_bg.Visibility = Visibility.Visible;
                if (dpi == "240")
                {
                    bios_bg.Width *= 0.7;
                    bios_bg.Height *= 0.7;
                }
                // The firmware tile is scaled before its margin is set; the margin depends only on
                // line5, so the order makes no difference here.
                bios_bg.Margin = new Thickness(chipset_ground.Margin.Left, line5.Margin.Top + line5.Height, 0, 0);
            }
            else
            {
                // A hidden firmware tile is still positioned, because the update tile below
                // reads its margin and height.
                bios_bg.Visibility = Visibility.Hidden;
                bios_bg.Margin = new Thickness(chipset_ground.Margin.Left, line5.Margin.Top + line5.Height, 0, 0);
            }

            if (itself != null)
            {
                driversUpdate_bg.Visibility = Visibility.Visible;
                if (dpi != "240")
                {
                    // The update tile stacks on bios_bg whether or not that tile is visible, so a
                    // hidden firmware tile still pushes it down by its height.
                    driversUpdate_bg.Margin = new Thickness(chipset_ground.Margin.Left, bios_bg.Margin.Top + bios_bg.Height, 0, 0);
                }
                else if (dpi == "240")
                {
                    driversUpdate_bg.Width *= 0.7;
                    driversUpdate_bg.Height *= 0.7;
                    driversUpdate_bg.Margin = new Thickness(chipset_ground.Margin.Left, bios_bg.Margin.Top + bios_bg.Height + 1, 0, 0);
                }
            }
            else if (itself == null)
            {
                // The margin is not updated here, so the power switch blocks below read whatever
                // margin and height driversUpdate_bg already had.
                driversUpdate_bg.Visibility = Visibility.Hidden;
            }

            if (Pswitch != null)
            {
                powerSwitch_bg.Visibility = Visibility.Visible;
                if (dpi != "240")
                {
                    powerSwitch_bg.Margin = new Thickness(chipset_ground.Margin.Left, driversUpdate_bg.Margin.Top + driversUpdate_bg.Height, 0, 0);
                }
                else if (dpi == "240")
                {
                    powerSwitch_bg.Width *= 0.7;
                    powerSwitch_bg.Height *= 0.7;
                    powerSwitch_bg.Margin = new Thickness(chipset_ground.Margin.Left, driversUpdate_bg.Margin.Top + driversUpdate_bg.Height + 1, 0, 0);
                }
            }
            else if (Pswitch == null)
            {
                powerSwitch_bg.Visibility = Visibility.Hidden;
                // A hidden power switch tile is still placed under the update tile, so the USB
                // backup tile can take over this slot.
                powerSwitch_bg.Margin = new Thickness(chipset_ground.Margin.Left, driversUpdate_bg.Margin.Top + driversUpdate_bg.Height, 0, 0);
            }

            if (usb_backup != null)
            {
                usbbackup_bg.Visibility = Visibility.Visible;
                // The USB backup tile's position depends on the power switch field, not on any
                // field of its own.
                if (Pswitch != null)
                {
                    if (dpi != "240")
                    {
                        usbbackup_bg.Margin = new Thickness(chipset_ground.Margin.Left, powerSwitch_bg.Margin.Top + powerSwitch_bg.Height, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        usbbackup_bg.Width *= 0.7;
                        usbbackup_bg.Height *= 0.7;
                        usbbackup_bg.Margin = new Thickness(chipset_ground.Margin.Left, powerSwitch_bg.Margin.Top + powerSwitch_bg.Height + 1, 0, 0);
                    }
                }
                else if (Pswitch == null)
                {
                    // Without the power switch tile, the backup tile takes that hidden tile's
                    // exact margin, and in this branch it is never scaled, even at "240".
                    usbbackup_bg.Margin = powerSwitch_bg.Margin;
                }

            }
            else if (usb_backup == null)
            {
                usbbackup_bg.Visibility = Visibility.Hidden;
            }

            if (marco != null)
            {
                marco_bg.Visibility = Visibility.Visible;
                if (dpi != "240")
                {
                    // Reads usbbackup_bg's margin and height even when that tile is hidden. Its
                    // margin then comes from an earlier layout or from the element's initial
                    // value.
                    marco_bg.Margin = new Thickness(chipset_ground.Margin.Left, usbbackup_bg.Margin.Top + usbbackup_bg.Height, 0, 0);
                }
                else if (dpi == "240")
                {
                    marco_bg.Width *= 0.7;
                    marco_bg.Height *= 0.7;
                    marco_bg.Margin = new Thickness(chipset_ground.Margin.Left, usbbackup_bg.Margin.Top + usbbackup_bg.Height + 1, 0, 0);
                }
            }
            else if (marco == null)
            {
                // The margin is not updated here, so the osd tile below still offsets from
                // marco_bg's existing margin and height.
                marco_bg.Visibility = Visibility.Hidden;
            }

            if (osd != null)
            {
                osd_bg.Visibility = Visibility.Visible;
                if (dpi != "240")
                {
                    // The last tile in the stack; it is placed directly under marco_bg, plus 1
                    // unit in the "240" branch.
                    osd_bg.Margin = new Thickness(chipset_ground.Margin.Left, marco_bg.Margin.Top + marco_bg.Height, 0, 0);
                }
                else if (dpi == "240")
                {
                    osd_bg.Width *= 0.7;
                    osd_bg.Height *= 0.7;
                    osd_bg.Margin = new Thickness(chipset_ground.Margin.Left, marco_bg.Margin.Top + marco_bg.Height + 1, 0, 0);
                }
            }
            else if (osd == null)
            {
                // Nothing is placed after this tile, so a hidden osd tile needs no margin update.
                osd_bg.Visibility = Visibility.Hidden;
            }
        }
        #endregion
    }
}
