/*
 * Lays out the rows of a device table in the main window by setting the margins of three controls
 * per row: a control named with an "old" suffix in the left column and two numbered buttons in the
 * middle and right columns, all sharing one top edge. Categories backed by a list (chipset_group,
 * vga_group) stack one row per list slot, in list order, and pick which trio to move by the text
 * in each slot. Every other category gets one row when its field is non-null, or, for bios_group,
 * when the list is non-empty. When the shared dpi string equals "240", most rows are also shrunk
 * to 70 percent, given font size 12 and moved to narrower columns. Every position is read from the
 * margins or sizes of other elements, so the background elements must already hold their final
 * tops, and within a row the statements depend on their order.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Threading;
using System.Management;

namespace test1
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {

        /// <summary>
        /// Places every row in one pass and returns nothing; its only effect is on Margin and, in
        /// the "240" branches, on Width, Height and FontSize of the named controls. A row whose
        /// guard fails is not touched, so its controls keep whatever layout they had before the
        /// call. Scaling multiplies the current size, so each pass through a "240" branch shrinks
        /// the same controls again: a 100-wide button becomes 70 after one call and 49 after a
        /// second.
        /// </summary>
        public void otherlocation()
        {

            // Only counts of 1, 2 and 3 are handled; an empty list or one with four or more
            // entries leaves all chipset controls where they were, and a null chipset_group throws
            // on Count. Each slot is matched by its ToString() text against exactly "chipset",
            // "intelrs" or "intelme", case-sensitive, and a slot holding any other text moves
            // nothing.
            if (chipset_group.Count == 1)
            {
                // A single entry sits one unit below the top of chipset_ground, so a
                // chipset_ground top of 94 gives a row top of 95. The one-entry case has no dpi
                // check, so it stays full size even when dpi is "240".
                if (chipset_group[0].ToString() == "chipset")
                {
                    // The full-size columns are left 334 for the old control, 529 for the first
                    // button and 728 for the second; only the left and top of each Thickness are
                    // given, and the right and bottom are zero.
                    btn_chipset1.Margin = new Thickness(529, chipset_ground.Margin.Top +1, 0, 0);
                    // The second button and the old control copy the first button's top rather
                    // than recomputing it, so the first button's margin must be assigned before
                    // these lines; moved above it, they would align to the button's previous top.
                    btn_chipset2.Margin = new Thickness(728, btn_chipset1.Margin.Top, 0, 0);
                    chipsetold.Margin = new Thickness(334, btn_chipset1.Margin.Top, 0, 0);
                }
                else if (chipset_group[0].ToString() == "intelrs")
                {
                    // Same row built from the intelrs trio; only one of the three branches runs
                    // for a given slot.
                    btn_intelrs1.Margin = new Thickness(529, chipset_ground.Margin.Top +1, 0, 0);
                    btn_intelrs2.Margin = new Thickness(728, btn_intelrs1.Margin.Top, 0, 0);
                    intelrsold.Margin = new Thickness(334, btn_intelrs1.Margin.Top, 0, 0);
                }
                else if (chipset_group[0].ToString() == "intelme")
                {
                    // Same row built from the intelme trio.
                    btn_intelme1.Margin = new Thickness(529, chipset_ground.Margin.Top +1, 0, 0);
                    btn_intelme2.Margin = new Thickness(728, btn_intelme1.Margin.Top, 0, 0);
                    intelmeold.Margin = new Thickness(334, btn_intelme1.Margin.Top, 0, 0);
                }
            }
            else if (chipset_group.Count == 2)
            {
                // With two entries the first slot is placed exactly as in the one-entry case, and
                // again there is no dpi check, so both rows stay full size at "240".
                if (chipset_group[0].ToString() == "chipset")
                {
                    btn_chipset1.Margin = new Thickness(529, chipset_ground.Margin.Top + 1, 0, 0);
                    btn_chipset2.Margin = new Thickness(728, btn_chipset1.Margin.Top, 0, 0);
                    chipsetold.Margin = new Thickness(334, btn_chipset1.Margin.Top, 0, 0);
                }
                else if (chipset_group[0].ToString() == "intelrs")
                {
                    btn_intelrs1.Margin = new Thickness(529, chipset_ground.Margin.Top + 1, 0, 0);
                    btn_intelrs2.Margin = new Thickness(728, btn_intelrs1.Margin.Top, 0, 0);
                    intelrsold.Margin = new Thickness(334, btn_intelrs1.Margin.Top, 0, 0);
                }
                else if (chipset_group[0].ToString() == "intelme")
                {
                    btn_intelme1.Margin = new Thickness(529, chipset_ground.Margin.Top + 1, 0, 0);
                    btn_intelme2.Margin = new Thickness(728, btn_intelme1.Margin.Top, 0, 0);
                    intelmeold.Margin = new Thickness(334, btn_intelme1.Margin.Top, 0, 0);
                }
                // The second slot goes to the fixed top 132 rather than an offset from
                // chipset_ground, so if chipset_ground moves, this row does not follow. If both
                // slots hold the same text, this later assignment wins: that trio ends up at 132
                // and nothing is placed on the first row.
                if (chipset_group[1].ToString() == "chipset")
                {
                    // Row two sits at top 132, and the other two controls again copy the first
                    // button's top, which must therefore be set first.
                    btn_chipset1.Margin = new Thickness(529, 132, 0, 0);
                    btn_chipset2.Margin = new Thickness(728, btn_chipset1.Margin.Top, 0, 0);
                    chipsetold.Margin = new Thickness(334, btn_chipset1.Margin.Top, 0, 0);
                }
                else if (chipset_group[1].ToString() == "intelrs")
                {
                    // The intelrs trio in row two.
                    btn_intelrs1.Margin = new Thickness(529, 132, 0, 0);
                    btn_intelrs2.Margin = new Thickness(728, btn_intelrs1.Margin.Top, 0, 0);
                    intelrsold.Margin = new Thickness(334, btn_intelrs1.Margin.Top, 0, 0);
                }
                else if (chipset_group[1].ToString() == "intelme")
                {
                    // The intelme trio in row two.
                    btn_intelme1.Margin = new Thickness(529, 132, 0, 0);
                    btn_intelme2.Margin = new Thickness(728, btn_intelme1.Margin.Top, 0, 0);
                    intelmeold.Margin = new Thickness(334, btn_intelme1.Margin.Top, 0, 0);
                }
            }
            else if (chipset_group.Count == 3)
            {
                // With three entries each slot is placed according to dpi, and the slots are
                // processed in list order, so a duplicate name in a later slot overrides the
                // earlier placement of that trio.
                if (chipset_group[0].ToString() == "chipset")
                {
                    // dpi is compared as text: any value other than exactly "240", including null,
                    // takes the full-size branch.
                    if (dpi != "240")
                    {
                        // Full-size first row, identical to the one- and two-entry cases.
                        btn_chipset1.Margin = new Thickness(529, chipset_ground.Margin.Top + 1, 0, 0);
                        btn_chipset2.Margin = new Thickness(728, btn_chipset1.Margin.Top, 0, 0);
                        chipsetold.Margin = new Thickness(334, btn_chipset1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        // Width and Height are multiplied from their current values, not set from
                        // a stored size; a button 160 wide and 30 high becomes 112 by 21 here.
                        btn_chipset1.Width = btn_chipset1.Width * 0.7;
                        btn_chipset1.Height = btn_chipset1.Height * 0.7;
                        // At "240" the first row sits exactly at chipset_ground's top with no +1,
                        // and the first button moves to left 371. The scaled columns 233.5, 371
                        // and 510 are each close to 0.7 of their full-size counterparts (529 × 0.7
                        // ≈ 370).
                        btn_chipset1.Margin = new Thickness(371, chipset_ground.Margin.Top, 0, 0);
                        btn_chipset1.FontSize = 12;
                        btn_chipset2.Width = btn_chipset2.Width * 0.7;
                        btn_chipset2.Height = btn_chipset2.Height * 0.7;
                        btn_chipset2.Margin = new Thickness(510, btn_chipset1.Margin.Top, 0, 0);
                        btn_chipset2.FontSize = 12;
                        chipsetold.FontSize = 12;
                        chipsetold.Width = chipsetold.Width * 0.7;
                        chipsetold.Height = chipsetold.Height * 0.7;
                        // In this first-row case the old control takes its top from the first
                        // button, whereas rows two and three place the old control first and let
                        // the buttons follow it.
                        chipsetold.Margin = new Thickness(233.5, btn_chipset1.Margin.Top, 0, 0);
                    }
                }
                else if (chipset_group[0].ToString() == "intelrs")
                {
                    // The intelrs version of the dpi split. It scales both buttons before setting
                    // either margin, which changes nothing because these margins read only
                    // chipset_ground's top and the first button's top, never a height.
                    if (dpi != "240")
                    {
                        btn_intelrs1.Margin = new Thickness(529, chipset_ground.Margin.Top + 1, 0, 0);
                        btn_intelrs2.Margin = new Thickness(728, btn_intelrs1.Margin.Top, 0, 0);
                        intelrsold.Margin = new Thickness(334, btn_intelrs1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        // Sizes for both intelrs buttons are scaled together here; at that point
                        // their margins are still the values they had before this call.
                        btn_intelrs1.Width = btn_intelrs1.Width * 0.7;
                        btn_intelrs1.Height = btn_intelrs1.Height * 0.7;
                        btn_intelrs2.Width = btn_intelrs2.Width * 0.7;
                        btn_intelrs2.Height = btn_intelrs2.Height * 0.7;
                        btn_intelrs1.Margin = new Thickness(371, chipset_ground.Margin.Top, 0, 0);
                        btn_intelrs1.FontSize = 12;
                        btn_intelrs2.Margin = new Thickness(510, btn_intelrs1.Margin.Top, 0, 0);
                        btn_intelrs2.FontSize = 12;
                        intelrsold.FontSize = 12;
                        intelrsold.Width = intelrsold.Width * 0.7;
                        intelrsold.Height = intelrsold.Height * 0.7;
                        intelrsold.Margin = new Thickness(233.5, btn_intelrs1.Margin.Top, 0, 0);
                    }                   
                }
                else if (chipset_group[0].ToString() == "intelme")
                {
                    // The intelme version of the dpi split, following the same order as the
                    // chipset branch.
                    if (dpi != "240")
                    {
                        btn_intelme1.Margin = new Thickness(529, chipset_ground.Margin.Top + 1, 0, 0);
                        btn_intelme2.Margin = new Thickness(728, btn_intelme1.Margin.Top, 0, 0);
                        intelmeold.Margin = new Thickness(334, btn_intelme1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        // Same 0.7 scale and left 371 for the intelme first button, anchored
                        // exactly at chipset_ground's top.
                        btn_intelme1.Width = btn_intelme1.Width * 0.7;
                        btn_intelme1.Height = btn_intelme1.Height * 0.7;
                        btn_intelme1.Margin = new Thickness(371, chipset_ground.Margin.Top, 0, 0);
                        btn_intelme1.FontSize = 12;
                        btn_intelme2.Width = btn_intelme2.Width * 0.7;
                        btn_intelme2.Height = btn_intelme2.Height * 0.7;
                        btn_intelme2.Margin = new Thickness(510, btn_intelme1.Margin.Top, 0, 0);
                        btn_intelme2.FontSize = 12;
                        intelmeold.FontSize = 12;
                        intelmeold.Width = intelmeold.Width * 0.7;
                        intelmeold.Height = intelmeold.Height * 0.7;
                        // The intelme old control shares the first button's top, completing row
                        // one.
                        intelmeold.Margin = new Thickness(233.5, btn_intelme1.Margin.Top, 0, 0);
                    }
                }
                // Second of three slots. At full size it uses the fixed top 132; at "240" the row
                // top is derived from the old control's scaled height.
                if (chipset_group[1].ToString() == "chipset")
                {
                    if (dpi != "240")
                    {
                        // Full-size row two, at the same fixed top as in the two-entry case.
                        btn_chipset1.Margin = new Thickness(529, 132, 0, 0);
                        btn_chipset2.Margin = new Thickness(728, btn_chipset1.Margin.Top, 0, 0);
                        chipsetold.Margin = new Thickness(334, btn_chipset1.Margin.Top, 0, 0);

                    }
                    else if (dpi == "240")
                    {
                        // At "240" the old control is shrunk first because the next margin reads
                        // its Height; swapping these lines would step the row by the unscaled
                        // height.
                        chipsetold.FontSize = 12;
                        chipsetold.Width = chipsetold.Width * 0.7;
                        chipsetold.Height = chipsetold.Height * 0.7;
                        chipsetold.Margin = new Thickness(233.5, chipset_ground.Margin.Top + chipsetold.Height, 0, 0);
                        btn_chipset1.Width = btn_chipset1.Width * 0.7;
                        btn_chipset1.Height = btn_chipset1.Height * 0.7;
                        // Both buttons take the old control's top here, so row two is anchored on
                        // the old control rather than on the first button.
                        btn_chipset1.Margin = new Thickness(371, chipsetold.Margin.Top, 0, 0);
                        btn_chipset1.FontSize = 12;
                        btn_chipset2.Width = btn_chipset2.Width * 0.7;
                        btn_chipset2.Height = btn_chipset2.Height * 0.7;
                        btn_chipset2.Margin = new Thickness(510, chipsetold.Margin.Top, 0, 0);
                        btn_chipset2.FontSize = 12;
                    }
                }
                else if (chipset_group[1].ToString() == "intelrs")
                {
                    // The intelrs trio in the second slot, with the same split.
                    if (dpi != "240")
                    {
                        btn_intelrs1.Margin = new Thickness(529, 132, 0, 0);
                        btn_intelrs2.Margin = new Thickness(728, btn_intelrs1.Margin.Top, 0, 0);
                        intelrsold.Margin = new Thickness(334, btn_intelrs1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        intelrsold.FontSize = 12;
                        intelrsold.Width = intelrsold.Width * 0.7;
                        intelrsold.Height = intelrsold.Height * 0.7;
                        // The row top is intelrs's own scaled old height below chipset_ground, so
                        // the spacing depends on that control's size.
                        intelrsold.Margin = new Thickness(233.5, chipset_ground.Margin.Top+intelrsold.Height, 0, 0);
                        btn_intelrs1.Width = btn_intelrs1.Width * 0.7;
                        btn_intelrs1.Height = btn_intelrs1.Height * 0.7;
                        // The intelrs buttons follow the old control's top.
                        btn_intelrs1.Margin = new Thickness(371, intelrsold.Margin.Top, 0, 0);
                        btn_intelrs1.FontSize = 12;
                        btn_intelrs2.Width = btn_intelrs2.Width * 0.7;
                        btn_intelrs2.Height = btn_intelrs2.Height * 0.7;
                        btn_intelrs2.Margin = new Thickness(510, intelrsold.Margin.Top, 0, 0);
                        btn_intelrs2.FontSize = 12;
                    }
                }
                else if (chipset_group[1].ToString() == "intelme")
                {
                    // The intelme trio in the second slot.
                    if (dpi != "240")
                    {
                        btn_intelme1.Margin = new Thickness(529, 132, 0, 0);
                        btn_intelme2.Margin = new Thickness(728, btn_intelme1.Margin.Top, 0, 0);
                        intelmeold.Margin = new Thickness(334, btn_intelme1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        intelmeold.FontSize = 12;
                        intelmeold.Width = intelmeold.Width * 0.7;
                        intelmeold.Height = intelmeold.Height * 0.7;
                        // Same one-height offset, using intelmeold's scaled Height.
                        intelmeold.Margin = new Thickness(233.5, chipset_ground.Margin.Top+intelmeold.Height, 0, 0);
                        btn_intelme1.Width = btn_intelme1.Width * 0.7;
                        btn_intelme1.Height = btn_intelme1.Height * 0.7;
                        btn_intelme1.Margin = new Thickness(371, intelmeold.Margin.Top, 0, 0);
                        btn_intelme1.FontSize = 12;
                        btn_intelme2.Width = btn_intelme2.Width * 0.7;
                        btn_intelme2.Height = btn_intelme2.Height * 0.7;
                        btn_intelme2.Margin = new Thickness(510, intelmeold.Margin.Top, 0, 0);
                        btn_intelme2.FontSize = 12;
                    }
                }
                // Third slot: at full size it uses the fixed top 168, which is 36 below row two's
                // 132; at "240" it is placed two scaled old-control heights below chipset_ground.
                if (chipset_group[2].ToString() == "chipset")
                {
                    if (dpi != "240")
                    {
                        // Full-size row three.
                        btn_chipset1.Margin = new Thickness(529, 168, 0, 0);
                        btn_chipset2.Margin = new Thickness(728, btn_chipset1.Margin.Top, 0, 0);
                        chipsetold.Margin = new Thickness(334, btn_chipset1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        chipsetold.FontSize = 12;
                        chipsetold.Width = chipsetold.Width * 0.7;
                        chipsetold.Height = chipsetold.Height * 0.7;
                        // Row three starts two scaled heights below chipset_ground: with the same
                        // numbers, 94 + 21 × 2 = 136, which is 21 below row two at 115. Rows stay
                        // evenly spaced only while the old controls of all three trios have the
                        // same height, because each row uses its own trio's height.
                        chipsetold.Margin = new Thickness(233.5, chipset_ground.Margin.Top + chipsetold.Height * 2, 0, 0);
                        btn_chipset1.Width = btn_chipset1.Width * 0.7;
                        btn_chipset1.Height = btn_chipset1.Height * 0.7;
                        btn_chipset1.Margin = new Thickness(371, chipsetold.Margin.Top, 0, 0);
                        btn_chipset1.FontSize = 12;
                        btn_chipset2.Width = btn_chipset2.Width * 0.7;
                        btn_chipset2.Height = btn_chipset2.Height * 0.7;
                        btn_chipset2.Margin = new Thickness(510, chipsetold.Margin.Top, 0, 0);
                        btn_chipset2.FontSize = 12;
                    }
                }
                else if (chipset_group[2].ToString() == "intelrs")
                {
                    if (dpi != "240")
                    {
                        btn_intelrs1.Margin = new Thickness(529, 168, 0, 0);
                        btn_intelrs2.Margin = new Thickness(728, btn_intelrs1.Margin.Top, 0, 0);
                        intelrsold.Margin = new Thickness(334, btn_intelrs1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        intelrsold.FontSize = 12;
                        intelrsold.Width = intelrsold.Width * 0.7;
                        intelrsold.Height = intelrsold.Height * 0.7;
                        // The intelrs third-row offset, twice intelrsold's scaled height below
                        // chipset_ground.
                        intelrsold.Margin = new Thickness(233.5, chipset_ground.Margin.Top+intelrsold.Height*2, 0, 0);
                        btn_intelrs1.Width = btn_intelrs1.Width * 0.7;
                        btn_intelrs1.Height = btn_intelrs1.Height * 0.7;
                        btn_intelrs1.Margin = new Thickness(371, intelrsold.Margin.Top, 0, 0);
                        btn_intelrs1.FontSize = 12;
                        btn_intelrs2.Width = btn_intelrs2.Width * 0.7;
                        btn_intelrs2.Height = btn_intelrs2.Height * 0.7;
                        btn_intelrs2.Margin = new Thickness(510, intelrsold.Margin.Top, 0, 0);
                        btn_intelrs2.FontSize = 12;
                    }
                }
                else if (chipset_group[2].ToString() == "intelme")
                {
                    if (dpi != "240")
                    {
                        btn_intelme1.Margin = new Thickness(529, 168, 0, 0);
                        btn_intelme2.Margin = new Thickness(728, btn_intelme1.Margin.Top, 0, 0);
                        intelmeold.Margin = new Thickness(334, btn_intelme1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        intelmeold.FontSize = 12;
                        intelmeold.Width = intelmeold.Width * 0.7;
                        intelmeold.Height = intelmeold.Height * 0.7;
                        // The intelme third-row offset, built the same way from intelmeold's
                        // height.
                        intelmeold.Margin = new Thickness(233.5, chipset_ground.Margin.Top+ intelmeold.Height * 2, 0, 0);
                        btn_intelme1.Width = btn_intelme1.Width * 0.7;
                        btn_intelme1.Height = btn_intelme1.Height * 0.7;
                        btn_intelme1.Margin = new Thickness(371, intelmeold.Margin.Top, 0, 0);
                        btn_intelme1.FontSize = 12;
                        btn_intelme2.Width = btn_intelme2.Width * 0.7;
                        btn_intelme2.Height = btn_intelme2.Height * 0.7;
                        btn_intelme2.Margin = new Thickness(510, intelmeold.Margin.Top, 0, 0);
                        btn_intelme2.FontSize = 12;
                    }
                }
            }

            // The vga rows follow the chipset pattern with only two trios ("vga" and "nvga") and
            // at most two slots; counts other than 1 and 2 leave them unmoved, and a null
            // vga_group throws on Count.
            if (vga_group.Count == 1)
            {
                // A single vga entry sits one unit below vga_ground's top at full size; this case
                // has no dpi check, so it is never scaled.
                if (vga_group[0].ToString() == "vga")
                {
                    btn_vga1.Margin = new Thickness(529, vga_ground.Margin.Top +1, 0, 0);
                    btn_vga2.Margin = new Thickness(728, btn_vga1.Margin.Top, 0, 0);
                    vgaold.Margin = new Thickness(334, btn_vga1.Margin.Top, 0, 0);
                }
                else if (vga_group[0].ToString() == "nvga")
                {
                    // The nvga trio in the single-entry case.
                    btn_nvga1.Margin = new Thickness(529, vga_ground.Margin.Top +1, 0, 0);
                    btn_nvga2.Margin = new Thickness(728, btn_nvga1.Margin.Top, 0, 0);
                    nvgaold.Margin = new Thickness(334, btn_nvga1.Margin.Top, 0, 0);
                }
            }
            else if (vga_group.Count == 2)
            {
                // With two vga entries, both slots are placed according to dpi.
                if (vga_group[0].ToString() == "vga")
                {
                    if (dpi != "240")
                    {
                        btn_vga1.Margin = new Thickness(529, vga_ground.Margin.Top + 1, 0, 0);
                        btn_vga2.Margin = new Thickness(728, btn_vga1.Margin.Top, 0, 0);
                        vgaold.Margin = new Thickness(334, btn_vga1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        // At "240" the vga old control is scaled and placed first, and both
                        // buttons copy its top, unlike the first chipset row, where the first
                        // button leads.
                        vgaold.FontSize = 12;
                        vgaold.Width = vgaold.Width * 0.7;
                        vgaold.Height = vgaold.Height * 0.7;
                        // At this scale the first vga row starts one unit above vga_ground's top,
                        // while the full-size row starts one unit below it.
                        vgaold.Margin = new Thickness(233.5, vga_ground.Margin.Top - 1, 0, 0);
                        btn_vga1.FontSize = 12;
                        btn_vga1.Width = btn_vga1.Width * 0.7;
                        btn_vga1.Height = btn_vga1.Height * 0.7;
                        // The first vga button moves to the scaled middle column, 371.
                        btn_vga1.Margin = new Thickness(371, vgaold.Margin.Top, 0, 0);
                        btn_vga2.FontSize = 12;
                        btn_vga2.Width = btn_vga2.Width * 0.7;
                        btn_vga2.Height = btn_vga2.Height * 0.7;
                        btn_vga2.Margin = new Thickness(510, vgaold.Margin.Top, 0, 0);
                    }
                }
                else if (vga_group[0].ToString() == "nvga")
                {
                    // The nvga trio in the first slot, with the same split.
                    if (dpi != "240")
                    {
                        btn_nvga1.Margin = new Thickness(529, vga_ground.Margin.Top + 1, 0, 0);
                        btn_nvga2.Margin = new Thickness(728, btn_nvga1.Margin.Top, 0, 0);
                        nvgaold.Margin = new Thickness(334, btn_nvga1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        nvgaold.FontSize = 12;
                        nvgaold.Width = nvgaold.Width * 0.7;
                        nvgaold.Height = nvgaold.Height * 0.7;
                        // Same one-unit-above anchor for nvgaold at "240".
                        nvgaold.Margin = new Thickness(233.5, vga_ground.Margin.Top - 1, 0, 0);
                        btn_nvga1.FontSize = 12;
                        btn_nvga1.Width = btn_nvga1.Width * 0.7;
                        btn_nvga1.Height = btn_nvga1.Height * 0.7;
                        btn_nvga1.Margin = new Thickness(371, nvgaold.Margin.Top, 0, 0);
                        btn_nvga2.FontSize = 12;
                        btn_nvga2.Width = btn_nvga2.Width * 0.7;
                        btn_nvga2.Height = btn_nvga2.Height * 0.7;
                        btn_nvga2.Margin = new Thickness(510, nvgaold.Margin.Top, 0, 0);
                    }
                }
                // Second vga slot. At full size it sits 38 below vga_ground, which is 37 below the
                // first row: with vga_ground at 300 the rows are at 301 and 338.
                if (vga_group[1].ToString() == "vga")
                {
                    if (dpi != "240")
                    {
                        // Full-size vga row two; the second button and old control copy the first
                        // button's top.
                        btn_vga1.Margin = new Thickness(529, vga_ground.Margin.Top + 38, 0, 0);
                        btn_vga2.Margin = new Thickness(728, btn_vga1.Margin.Top, 0, 0);
                        vgaold.Margin = new Thickness(334, btn_vga1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        vgaold.FontSize = 12;
                        vgaold.Width = vgaold.Width * 0.7;
                        vgaold.Height = vgaold.Height * 0.7;
                        vgaold.Margin = new Thickness(233.5, vga_ground.Margin.Top - 1 + vgaold.Height, 0, 0);
                        btn_vga1.FontSize = 12;
                        btn_vga1.Width = btn_vga1.Width * 0.7;
                        btn_vga1.Height = btn_vga1.Height * 0.7;
                        btn_vga1.Margin = new Thickness(371, vgaold.Margin.Top, 0, 0);
                        btn_vga2.FontSize = 12;
                        btn_vga2.Width = btn_vga2.Width * 0.7;
                        btn_vga2.Height = btn_vga2.Height * 0.7;
                        btn_vga2.Margin = new Thickness(510, vgaold.Margin.Top, 0, 0);
                    }
                }
                else if (vga_group[1].ToString() == "nvga")
                {
                    if (dpi != "240")
                    {
                        // Full-size nvga row two, 38 below vga_ground.
                        btn_nvga1.Margin = new Thickness(529, vga_ground.Margin.Top + 38, 0, 0);
                        btn_nvga2.Margin = new Thickness(728, btn_nvga1.Margin.Top, 0, 0);
                        nvgaold.Margin = new Thickness(334, btn_nvga1.Margin.Top, 0, 0);
                    }
                    else if (dpi == "240")
                    {
                        nvgaold.FontSize = 12;
                        nvgaold.Width = nvgaold.Width * 0.7;
                        nvgaold.Height = nvgaold.Height * 0.7;
                        // Scaled nvga row two, one nvgaold height below the first row's top.
                        nvgaold.Margin = new Thickness(233.5, vga_ground.Margin.Top - 1 + nvgaold.Height, 0, 0);
                        btn_nvga1.FontSize = 12;
                        btn_nvga1.Width = btn_nvga1.Width * 0.7;
                        btn_nvga1.Height = btn_nvga1.Height * 0.7;
                        btn_nvga1.Margin = new Thickness(371, nvgaold.Margin.Top, 0, 0);
                        btn_nvga2.FontSize = 12;
                        btn_nvga2.Width = btn_nvga2.Width * 0.7;
                        btn_nvga2.Height = btn_nvga2.Height * 0.7;
                        btn_nvga2.Margin = new Thickness(510, nvgaold.Margin.Top, 0, 0);
                    }
                }
            }

            // From here on, each category is a single row anchored on its own background element
            // and guarded by a non-null field; a null field leaves that row's controls untouched.
            // These rows read no other row's controls, so their order among themselves does not
            // matter.
            if (audio != null)
            {
                // Full-size rows sit one unit below audio_bg's top, in columns 334, 529 and 728.
                if (dpi != "240")
                {
                    btn_audio1.Margin = new Thickness(529, audio_bg.Margin.Top + 1, 0, 0);
                    btn_audio2.Margin = new Thickness(728, btn_audio1.Margin.Top, 0, 0);
                    audioold.Margin = new Thickness(334, btn_audio1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    // At "240" the old control is scaled and placed first, and the buttons follow
                    // its top.
                    audioold.FontSize = 12;
                    audioold.Width = audioold.Width * 0.7;
                    audioold.Height = audioold.Height * 0.7;
                    // The scaled row sits exactly at audio_bg's top, without the full-size +1.
                    audioold.Margin = new Thickness(233.5, audio_bg.Margin.Top, 0, 0);
                    btn_audio1.FontSize = 12;
                    btn_audio1.Width = btn_audio1.Width * 0.7;
                    btn_audio1.Height = btn_audio1.Height * 0.7;
                    btn_audio1.Margin = new Thickness(371, audioold.Margin.Top, 0, 0);
                    btn_audio2.FontSize = 12;
                    btn_audio2.Width = btn_audio2.Width * 0.7;
                    btn_audio2.Height = btn_audio2.Height * 0.7;
                    btn_audio2.Margin = new Thickness(510, audioold.Margin.Top, 0, 0);
                }
            }

            // The lan row, anchored on lan_bg and guarded by lan, with the same full-size and
            // scaled layouts.
            if (lan != null)
            {
                if (dpi != "240")
                {
                    btn_lan1.Margin = new Thickness(529, lan_bg.Margin.Top + 1, 0, 0);
                    btn_lan2.Margin = new Thickness(728, btn_lan1.Margin.Top, 0, 0);
                    lanold.Margin = new Thickness(334, btn_lan1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    lanold.FontSize = 12;
                    lanold.Width = lanold.Width * 0.7;
                    lanold.Height = lanold.Height * 0.7;
                    lanold.Margin = new Thickness(233.5, lan_bg.Margin.Top, 0, 0);
                    btn_lan1.FontSize = 12;
                    btn_lan1.Width = btn_lan1.Width * 0.7;
                    btn_lan1.Height = btn_lan1.Height * 0.7;
                    btn_lan1.Margin = new Thickness(371, lanold.Margin.Top, 0, 0);
                    btn_lan2.FontSize = 12;
                    btn_lan2.Width = btn_lan2.Width * 0.7;
                    btn_lan2.Height = btn_lan2.Height * 0.7;
                    btn_lan2.Margin = new Thickness(510, lanold.Margin.Top, 0, 0);
                }
            }

            // The wifi row, anchored on wifi_bg and guarded by wifi.
            if (wifi != null)
            {
                if (dpi != "240")
                {
                    btn_wifi1.Margin = new Thickness(529, wifi_bg.Margin.Top + 1, 0, 0);
                    btn_wifi2.Margin = new Thickness(728, btn_wifi1.Margin.Top, 0, 0);
                    wifiold.Margin = new Thickness(334, btn_wifi1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    wifiold.FontSize = 12;
                    wifiold.Width = wifiold.Width * 0.7;
                    wifiold.Height = wifiold.Height * 0.7;
                    wifiold.Margin = new Thickness(233.5, wifi_bg.Margin.Top, 0, 0);
                    btn_wifi1.FontSize = 12;
                    btn_wifi1.Width = btn_wifi1.Width * 0.7;
                    btn_wifi1.Height = btn_wifi1.Height * 0.7;
                    btn_wifi1.Margin = new Thickness(371, wifiold.Margin.Top, 0, 0);
                    btn_wifi2.FontSize = 12;
                    btn_wifi2.Width = btn_wifi2.Width * 0.7;
                    btn_wifi2.Height = btn_wifi2.Height * 0.7;
                    btn_wifi2.Margin = new Thickness(510, wifiold.Margin.Top, 0, 0);
                }
            }

            // The bt row, anchored on bt_bg and guarded by bt.
            if (bt != null)
            {
                if (dpi != "240")
                {
                    btn_bt1.Margin = new Thickness(529, bt_bg.Margin.Top + 1, 0, 0);
                    btn_bt2.Margin = new Thickness(728, btn_bt1.Margin.Top, 0, 0);
                    btold.Margin = new Thickness(334, btn_bt1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    btold.FontSize = 12;
                    btold.Width = btold.Width * 0.7;
                    btold.Height = btold.Height * 0.7;
                    btold.Margin = new Thickness(233.5, bt_bg.Margin.Top, 0, 0);
                    btn_bt1.FontSize = 12;
                    btn_bt1.Width = btn_bt1.Width * 0.7;
                    btn_bt1.Height = btn_bt1.Height * 0.7;
                    btn_bt1.Margin = new Thickness(371, btold.Margin.Top, 0, 0);
                    btn_bt2.FontSize = 12;
                    btn_bt2.Width = btn_bt2.Width * 0.7;
                    btn_bt2.Height = btn_bt2.Height * 0.7;
                    btn_bt2.Margin = new Thickness(510, btold.Margin.Top, 0, 0);
                }
            }

            // The usb30 row, anchored on usb30_bg and guarded by usb30.
            if (usb30 != null)
            {
                if (dpi != "240")
                {
                    btn_usb301.Margin = new Thickness(529, usb30_bg.Margin.Top + 1, 0, 0);
                    btn_usb302.Margin = new Thickness(728, btn_usb301.Margin.Top, 0, 0);
                    usb30old.Margin = new Thickness(334, btn_usb301.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    usb30old.FontSize = 12;
                    usb30old.Width = usb30old.Width * 0.7;
                    usb30old.Height = usb30old.Height * 0.7;
                    usb30old.Margin = new Thickness(233.5, usb30_bg.Margin.Top, 0, 0);
                    btn_usb301.FontSize = 12;
                    btn_usb301.Width = btn_usb301.Width * 0.7;
                    btn_usb301.Height = btn_usb301.Height * 0.7;
                    btn_usb301.Margin = new Thickness(371, usb30old.Margin.Top, 0, 0);
                    btn_usb302.FontSize = 12;
                    btn_usb302.Width = btn_usb302.Width * 0.7;
                    btn_usb302.Height = btn_usb302.Height * 0.7;
                    btn_usb302.Margin = new Thickness(510, usb30old.Margin.Top, 0, 0);
                }
            }

            // The card reader row, guarded by Creader and anchored on cardreader_bg.
            if (Creader != null)
            {
                if (dpi != "240")
                {
                    btn_cardreader1.Margin = new Thickness(529, cardreader_bg.Margin.Top + 1, 0, 0);
                    btn_cardreader2.Margin = new Thickness(728, btn_cardreader1.Margin.Top, 0, 0);
                    cardreaderold.Margin = new Thickness(334, btn_cardreader1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    cardreaderold.FontSize = 12;
                    cardreaderold.Width = cardreaderold.Width * 0.7;
                    cardreaderold.Height = cardreaderold.Height * 0.7;
                    cardreaderold.Margin = new Thickness(233.5, cardreader_bg.Margin.Top, 0, 0);
                    btn_cardreader1.FontSize = 12;
                    btn_cardreader1.Width = btn_cardreader1.Width * 0.7;
                    btn_cardreader1.Height = btn_cardreader1.Height * 0.7;
                    btn_cardreader1.Margin = new Thickness(371, cardreaderold.Margin.Top, 0, 0);
                    btn_cardreader2.FontSize = 12;
                    btn_cardreader2.Width = btn_cardreader2.Width * 0.7;
                    btn_cardreader2.Height = btn_cardreader2.Height * 0.7;
                    btn_cardreader2.Margin = new Thickness(510, cardreaderold.Margin.Top, 0, 0);
                }
            }

            // The touchpad row, anchored on touchpad_bg and guarded by touchpad.
            if (touchpad != null)
            {
                if (dpi != "240")
                {
                    btn_touchpad1.Margin = new Thickness(529, touchpad_bg.Margin.Top + 1, 0, 0);
                    btn_touchpad2.Margin = new Thickness(728, btn_touchpad1.Margin.Top, 0, 0);
                    touchpadold.Margin = new Thickness(334, btn_touchpad1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    touchpadold.FontSize = 12;
                    touchpadold.Width = touchpadold.Width * 0.7;
                    touchpadold.Height = touchpadold.Height * 0.7;
                    touchpadold.Margin = new Thickness(233.5, touchpad_bg.Margin.Top, 0, 0);
                    btn_touchpad1.FontSize = 12;
                    btn_touchpad1.Width = btn_touchpad1.Width * 0.7;
                    btn_touchpad1.Height = btn_touchpad1.Height * 0.7;
                    btn_touchpad1.Margin = new Thickness(371, touchpadold.Margin.Top, 0, 0);
                    btn_touchpad2.FontSize = 12;
                    btn_touchpad2.Width = btn_touchpad2.Width * 0.7;
                    btn_touchpad2.Height = btn_touchpad2.Height * 0.7;
                    btn_touchpad2.Margin = new Thickness(510, touchpadold.Margin.Top, 0, 0);
                }
            }

            // The bios row is guarded by the list's count rather than a null check, so any
            // non-zero number of entries gives exactly one row, and a null bios_group throws here.
            if (bios_group.Count != 0)
            {
                if (dpi != "240")
                {
                    // Full-size bios row, one unit below bios_bg's top.
                    btn_bios1.Margin = new Thickness(529, bios_bg.Margin.Top + 1, 0, 0);
                    btn_bios2.Margin = new Thickness(728, btn_bios1.Margin.Top, 0, 0);
                    biosold.Margin = new Thickness(334, btn_bios1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    biosold.FontSize = 12;
                    biosold.Width = biosold.Width * 0.7;
                    biosold.Height = biosold.Height * 0.7;
                    biosold.Margin = new Thickness(233.5, bios_bg.Margin.Top, 0, 0);
                    btn_bios1.FontSize = 12;
                    btn_bios1.Width = btn_bios1.Width * 0.7;
                    btn_bios1.Height = btn_bios1.Height * 0.7;
                    btn_bios1.Margin = new Thickness(371, biosold.Margin.Top, 0, 0);
                    btn_bios2.FontSize = 12;
                    btn_bios2.Width = btn_bios2.Width * 0.7;
                    btn_bios2.Height = btn_bios2.Height * 0.7;
                    btn_bios2.Margin = new Thickness(510, biosold.Margin.Top, 0, 0);
                }
            }

            // The driversUpdate row, guarded by itself and anchored on driversUpdate_bg.
            if (itself != null)
            {
                if (dpi != "240")
                {
                    btn_driversUpdate1.Margin = new Thickness(529, driversUpdate_bg.Margin.Top + 1, 0, 0);
                    btn_driversUpdate2.Margin = new Thickness(728, btn_driversUpdate1.Margin.Top, 0, 0);
                    driversUpdateold.Margin = new Thickness(334, btn_driversUpdate1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    driversUpdateold.FontSize = 12;
                    driversUpdateold.Width = driversUpdateold.Width * 0.7;
                    driversUpdateold.Height = driversUpdateold.Height * 0.7;
                    driversUpdateold.Margin = new Thickness(233.5, driversUpdate_bg.Margin.Top, 0, 0);
                    btn_driversUpdate1.FontSize = 12;
                    btn_driversUpdate1.Width = btn_driversUpdate1.Width * 0.7;
                    btn_driversUpdate1.Height = btn_driversUpdate1.Height * 0.7;
                    btn_driversUpdate1.Margin = new Thickness(371, driversUpdateold.Margin.Top, 0, 0);
                    btn_driversUpdate2.FontSize = 12;
                    btn_driversUpdate2.Width = btn_driversUpdate2.Width * 0.7;
                    btn_driversUpdate2.Height = btn_driversUpdate2.Height * 0.7;
                    btn_driversUpdate2.Margin = new Thickness(510, driversUpdateold.Margin.Top, 0, 0);
                }
            }

            // The powerSwitch row, guarded by Pswitch and anchored on powerSwitch_bg.
            if (Pswitch != null)
            {
                if (dpi != "240")
                {
                    btn_powerSwitch1.Margin = new Thickness(529, powerSwitch_bg.Margin.Top + 1, 0, 0);
                    btn_powerSwitch2.Margin = new Thickness(728, btn_powerSwitch1.Margin.Top, 0, 0);
                    powerSwitchold.Margin = new Thickness(334, btn_powerSwitch1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    powerSwitchold.FontSize = 12;
                    powerSwitchold.Width = powerSwitchold.Width * 0.7;
                    powerSwitchold.Height = powerSwitchold.Height * 0.7;
                    powerSwitchold.Margin = new Thickness(233.5, powerSwitch_bg.Margin.Top, 0, 0);
                    btn_powerSwitch1.FontSize = 12;
                    btn_powerSwitch1.Width = btn_powerSwitch1.Width * 0.7;
                    btn_powerSwitch1.Height = btn_powerSwitch1.Height * 0.7;
                    btn_powerSwitch1.Margin = new Thickness(371, powerSwitchold.Margin.Top, 0, 0);
                    btn_powerSwitch2.FontSize = 12;
                    btn_powerSwitch2.Width = btn_powerSwitch2.Width * 0.7;
                    btn_powerSwitch2.Height = btn_powerSwitch2.Height * 0.7;
                    btn_powerSwitch2.Margin = new Thickness(510, powerSwitchold.Margin.Top, 0, 0);
                }
            }

            // The usbBackup row, guarded by usb_backup and anchored on usbbackup_bg.
            if (usb_backup != null)
            {
                if (dpi != "240")
                {
                    btn_usbBackup1.Margin = new Thickness(529, usbbackup_bg.Margin.Top + 1, 0, 0);
                    btn_usbBackup2.Margin = new Thickness(728, btn_usbBackup1.Margin.Top, 0, 0);
                    usbBackupold.Margin = new Thickness(334, btn_usbBackup1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    usbBackupold.FontSize = 12;
                    usbBackupold.Width = usbBackupold.Width * 0.7;
                    usbBackupold.Height = usbBackupold.Height * 0.7;
                    usbBackupold.Margin = new Thickness(233.5, usbbackup_bg.Margin.Top, 0, 0);
                    btn_usbBackup1.FontSize = 12;
                    btn_usbBackup1.Width = btn_usbBackup1.Width * 0.7;
                    btn_usbBackup1.Height = btn_usbBackup1.Height * 0.7;
                    btn_usbBackup1.Margin = new Thickness(371, usbBackupold.Margin.Top, 0, 0);
                    btn_usbBackup2.FontSize = 12;
                    btn_usbBackup2.Width = btn_usbBackup2.Width * 0.7;
                    btn_usbBackup2.Height = btn_usbBackup2.Height * 0.7;
                    btn_usbBackup2.Margin = new Thickness(510, usbBackupold.Margin.Top, 0, 0);
                }
            }

            // The marco row, anchored on marco_bg and guarded by marco.
            if (marco != null)
            {
                if (dpi != "240")
                {
                    btn_marco1.Margin = new Thickness(529, marco_bg.Margin.Top + 1, 0, 0);
                    btn_marco2.Margin = new Thickness(728, btn_marco1.Margin.Top, 0, 0);
                    marcoold.Margin = new Thickness(334, btn_marco1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    marcoold.FontSize = 12;
                    marcoold.Width = marcoold.Width * 0.7;
                    marcoold.Height = marcoold.Height * 0.7;
                    marcoold.Margin = new Thickness(233.5, marco_bg.Margin.Top, 0, 0);
                    btn_marco1.FontSize = 12;
                    btn_marco1.Width = btn_marco1.Width * 0.7;
                    btn_marco1.Height = btn_marco1.Height * 0.7;
                    btn_marco1.Margin = new Thickness(371, marcoold.Margin.Top, 0, 0);
                    btn_marco2.FontSize = 12;
                    btn_marco2.Width = btn_marco2.Width * 0.7;
                    btn_marco2.Height = btn_marco2.Height * 0.7;
                    btn_marco2.Margin = new Thickness(510, marcoold.Margin.Top, 0, 0);
                }
            }

            // The osd row, anchored on osd_bg and guarded by osd, is the last one placed; the
            // method ends after it.
            if (osd != null)
            {
                if (dpi != "240")
                {
                    btn_osd1.Margin = new Thickness(529, osd_bg.Margin.Top + 1, 0, 0);
                    btn_osd2.Margin = new Thickness(728, btn_osd1.Margin.Top, 0, 0);
                    osdold.Margin = new Thickness(334, btn_osd1.Margin.Top, 0, 0);
                }
                else if (dpi == "240")
                {
                    osdold.FontSize = 12;
                    osdold.Width = osdold.Width * 0.7;
                    osdold.Height = osdold.Height * 0.7;
                    osdold.Margin = new Thickness(233.5, osd_bg.Margin.Top, 0, 0);
                    btn_osd1.FontSize = 12;
                    btn_osd1.Width = btn_osd1.Width * 0.7;
                    btn_osd1.Height = btn_osd1.Height * 0.7;
                    btn_osd1.Margin = new Thickness(371, osdold.Margin.Top, 0, 0);
                    btn_osd2.FontSize = 12;
                    btn_osd2.Width = btn_osd2.Width * 0.7;
                    btn_osd2.Height = btn_osd2.Height * 0.7;
                    btn_osd2.Margin = new Thickness(510, osdold.Margin.Top, 0, 0);
                }
            }
        }
            
    }
}
