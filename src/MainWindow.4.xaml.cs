/*
 * Reads a recovery tool's uninstall entry, the BIOS date and version, and an EC string from the
 * registry and WMI. It then flags each component whose machine value differs from the one in its
 * btn_*2 control or in the bios and ec fields. usb_backup_detect and bios_detect fill
 * usb_backupLv, biosLn, biosLv and ecLn, so they need to run before compare_new reads them. A
 * per-component *TF flag becomes true when the versions differ in either direction or the machine
 * value is null. It becomes false when they match or the component field is null. Each failing
 * step swallows its exception and sends its own number, 1044 to 1065, to HWND_BROADCAST as
 * MSG_SHOW.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Media;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Management;
using System.ServiceProcess;
namespace test1
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Fills usb_backupLn with a shortened display name and usb_backupLv with the display
        /// version of the System Backup uninstall entry. It does this only when usb_backup is set
        /// and SmartRecovery.exe is present at its fixed path. Otherwise both fields keep whatever
        /// they held before. compare_new later splits usb_backupLv on dots against btn_usbBackup2.
        /// </summary>
        public void usb_backup_detect()
        {
            // When usb_backup is null nothing is read. compare_new then sets usb_backupTF false
            // without looking at usb_backupLv.
            if (usb_backup != null)
            {
                // Any failure in the registry read lands in the single catch below. The fields
                // assigned before the failing line keep their new values, and the later ones keep
                // their old ones.
                try
                {
                    // The executable check is the gate: without that file the registry is never
                    // opened and no message is sent.
                    if (File.Exists("C:\\Program Files\\System Backup\\SmartRecovery.exe") && usb_backup !=null)
                    {//确定SmartRecovery.exe是否存在
                        // The path is relative to HKLM and names the uninstall entry directly by
                        // its key name.
                        string usbback="SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\System Backup";
                        // Opens the 32-bit view's uninstall entry (Wow6432Node on 64-bit Windows)
                        // with write access. A missing key returns null, and the following
                        // GetValue then throws into the catch.
                        RegistryKey regs = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(usbback, true);
                        // The (string) cast throws InvalidCastException into the catch if
                        // DisplayName is stored as a non-string type. A missing value yields null,
                        // and the Substring on the next line then throws.
                        usb_backupLn = (string)regs.GetValue("DisplayName");
                        // This keeps exactly the first 13 characters. A name shorter than 13
                        // throws ArgumentOutOfRangeException, so usb_backupLv is then never read
                        // in this call.
                        usb_backupLn= usb_backupLn.Substring(0, 13);
                        // The trimmed name is passed by reference, so whatever clean assigns to it
                        // becomes the final usb_backupLn.
                        clean(ref usb_backupLn);
                        // This is the version compared in compare_new, where each dot-separated
                        // part must parse as an integer or that comparison fails with code 1061.
                        usb_backupLv = (string)regs.GetValue("DisplayVersion");
                        // Close runs only on the success path, after both values have been read.
                        regs.Close();
                    }   
                }
                catch
                {
                    // The number 1044 marks this step. It travels as the wParam of the broadcast
                    // MSG_SHOW message, and the exception itself is discarded.
                    UIntPtr mirror2 = new UIntPtr(1044);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
        }
        /// <summary>
        /// Sets biosLn to a YYYY/MM/DD date and biosLv to the text after the last dot of the SMBIOS
        /// BIOS version. It then appends an EC string to ecLn built from two bytes of the raw
        /// SMBIOS table. The date/version part and the EC part have separate try blocks, so a
        /// failure in one does not stop the other. compare_new reads all three fields in its BIOS
        /// &amp; EC section.
        /// </summary>
        public void bios_detect()
        {
            try
            {
                string bioskey= "HARDWARE\\DESCRIPTION\\System\\BIOS";
                // A missing key returns null, and the GetValue on the next line then throws into
                // the catch with code 1045. In that case the WMI version read below is skipped as
                // well.
                RegistryKey regs = Registry.LocalMachine.OpenSubKey(bioskey, true);
                // The code below assumes this value has the MM/DD/YYYY shape of ten characters
                // with slashes at positions 2 and 5. A shorter value throws in Substring and is
                // reported as 1045.
                biosLn = (string)regs.GetValue("BIOSReleaseDate");
                regs.Close();
                // This reorders MM/DD/YYYY by taking characters 5–9 ("/YYYY") and appending "/"
                // plus characters 0–4 ("MM/DD"). That gives the eleven-character "/YYYY/MM/DD".
                biosLn = biosLn.Substring(5, 5) + "/" + biosLn.Substring(0, 5);
                // Dropping the leading slash leaves the ten-character "YYYY/MM/DD". compare_new
                // splits this on '/' and joins the parts into an eight-digit number.
                biosLn=biosLn.Substring(1, 10);
                // A default-namespace WMI query for the BIOS class. Each returned instance is read
                // in turn.
                ManagementObjectSearcher mbs = new ManagementObjectSearcher("SELECT * FROM win32_BIOS");
                // Each instance overwrites biosLv, so with several instances only the last one
                // counts.
                foreach (ManagementObject mj in mbs.Get())
                {
                    // A null SMBIOSBIOSVersion makes ToString throw, which is reported as 1045
                    // with biosLn already set.
                    biosLv = mj["SMBIOSBIOSVersion"].ToString();
                    clean(ref biosLv);
                    // Without a dot the whole cleaned string is kept. With dots only the segment
                    // after the last one survives, e.g. "X.Y.1AR" becomes "1AR".
                    if (biosLv.Contains("."))
                    {
                        // The start index is one past the last dot and the length covers the rest
                        // of the string. A trailing dot therefore gives an empty biosLv.
                        biosLv = biosLv.Substring(biosLv.LastIndexOf(".") + 1, biosLv.Length - (biosLv.LastIndexOf(".") + 1));
                    }
                }
            }
            catch
            {
                // Code 1045 covers the registry date read and the WMI version read together.
                UIntPtr mirror2 = new UIntPtr(1045);
                SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
            }
            {
                {
                    {
                        {
                            // The EC part starts here. It runs even when the date/version read
                            // above failed, because that failure was already caught.
                            try
                            {
                                // Both strings start null. If the query returns no instances,
                                // aBIT.Length below throws NullReferenceException and the step
                                // reports 1046.
                                string aBIT = null;
                                string hex = null;
                                // Raw SMBIOS tables come from the root\WMI namespace rather than
                                // the default one used above.
                                ManagementObjectSearcher mbs = new ManagementObjectSearcher(@"root\WMI", "SELECT * FROM MSSmBios_RawSMBiosTables");
                                foreach (ManagementObject mj in mbs.Get())
                                {
                                    // An SMBiosData array shorter than 24 bytes makes the indexing
                                    // below throw IndexOutOfRangeException, reported as 1046.
                                    byte[] data = (byte[])mj["SMBiosData"];
                                    // Parsing the byte's decimal text gives back the byte value.
                                    // It is then written in base 2 without leading zeros, so 53
                                    // becomes "110101".
                                    aBIT = Convert.ToString(Int32.Parse(data[22].ToString()), 2);
                                    // The next byte is written in lowercase base 16 without
                                    // leading zeros, so 10 becomes "a".
                                    hex = Convert.ToString(Int32.Parse(data[23].ToString()), 16);
                                }
                                // Padding to eight digits makes each character position a fixed
                                // bit: aBIT[7] is bit 0 and aBIT[0] is bit 7, which the Substring
                                // checks below rely on.
                                if (aBIT.Length != 8)
                                {
                                    // The loop prepends one zero per pass until the length reaches
                                    // 8. "110101" becomes "00110101".
                                    for (int x = aBIT.Length; x != 8; x++)
                                    { aBIT = "0" + aBIT; };
                                }if (hex.Length != 2)
                                {
                                    // The same padding gives the hex string exactly two digits, so
                                    // "a" becomes "0a".
                                    for (int x = hex.Length; x != 2; x++)
                                    { hex = "0" + hex; };
                                }
                                // Bit 0 chooses the leading letter of the EC string: R when clear,
                                // F when set. compare_new skips this first character when it
                                // compares values.
                                if (aBIT.Substring(7, 1) == "0")
                                {
                                    // ecLn is appended to and not reset in this method. The result
                                    // therefore equals the built string only when ecLn was null or
                                    // empty before the call, since null plus a string is just that
                                    // string.
                                    ecLn = ecLn + "R";
                                }
                                else if (aBIT.Substring(7, 1) == "1")
                                    ecLn = ecLn + "F";

                                // Bits 2 and 1 choose the second character. 10 gives "1", 11 gives
                                // "2", and 00 or 01 both give "0".
                                if (aBIT.Substring(5, 2) == "10")
                                {
                                    ecLn = ecLn + "1";
                                }
                                else if (aBIT.Substring(5, 2) == "11")
                                {
                                    ecLn = ecLn + "2";
                                }
                                else if (aBIT.Substring(5, 2) == "00" || aBIT.Substring(5, 2) == "01")
                                {
                                    ecLn = ecLn + "0";
                                }
                                // Worked trace with byte values 53 and 10: the pieces so far are
                                // "F" (bit 0 set) and "1" (bits 2–1 are 10), then "0a" is appended
                                // here. With ecLn starting null it reads "F10a".
                                ecLn = ecLn + hex;
                                // The upper four bits add a "T" suffix only when they are nonzero.
                                // This suffix is what compare_new looks for with Contains("T").
                                if (aBIT.Substring(0, 4) != "0000")
                                {
                                    // These are bits 7–4, e.g. "0011" from "00110101".
                                    string bin = aBIT.Substring(0, 4);
                                    // A nonzero nibble is 1 to 15, so this hex text is a single
                                    // character from "1" to "f". With "0011" it is "3".
                                    string test = Convert.ToString(Convert.ToInt32(bin, 2), 16);
                                    if (test.Length < 2)
                                    {
                                        // The single digit gets a leading zero, so the trace above
                                        // ends as "F10aT03".
                                        ecLn = ecLn + "T0" + test;
                                    }
                                    else
                                    {
                                        // A two-character test would need a value of 16 or more,
                                        // which four bits cannot hold.
                                        ecLn = ecLn + "T" + test;
                                    }
                                }
                            }
                            catch
                            {
                                // Code 1046 marks a failed raw-table read or EC string build. ecLn
                                // may already hold the parts appended before the failure.
                                UIntPtr mirror2 = new UIntPtr(1046);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets one *TF flag per component by comparing the version in its btn_*2 control's Content
        /// against the machine value in the matching *Lv field. The BIOS &amp; EC section uses
        /// dates, suffixes and the ec string instead. Every block follows the same rule: a null
        /// component gives false, a null *Lv gives true, and otherwise any difference gives true
        /// and equality gives false. A thrown exception leaves that flag unchanged and sends the
        /// block's own code.
        /// </summary>
        public void compare_new()
        {
            // Chipset block, which the other component blocks repeat with their own fields and
            // error codes. A null chipset sets chipsetTF false and skips the version parsing
            // entirely.
            if (chipset != null)
            {
                try
                {
                    // A non-null chipsetLv means there is an installed version to compare. Without
                    // one the flag is forced true below.
                    if (chipsetLv!=null)
                    {
                        // Content.ToString() throws when the button has no Content, which is
                        // reported as 1047.
                        string[] LnTemp = btn_chipset2.Content.ToString().Split('.');
                        string[] LvTemp = chipsetLv.Split('.');
                        // The loop runs over the button's part count. If chipsetLv has fewer parts
                        // and the shared ones are equal, indexing LvTemp throws into the catch.
                        // Extra parts in chipsetLv are never looked at.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            // Each part must be plain integer text. An empty part (from "" or
                            // "1..2") or a non-number throws FormatException, and chipsetTF keeps
                            // its previous value.
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            // The first differing part decides, and both directions set the flag.
                            // "10.1.3" against "10.1.4" stops at index 2 with true.
                            if (LnTemp2 > LvTemp2)
                            {
                                chipsetTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                chipsetTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                chipsetTF = false;
                                break;
                            }
                        }
                    }
                    else if(chipsetLv == null)
                    {
                        // A present component with no recorded installed version is always
                        // flagged.
                        chipsetTF = true;
                    }
                }
                catch { UIntPtr mirror2 = new UIntPtr(1047); SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (chipset == null)
                chipsetTF = false;
            // Intel ME block: btn_intelme2 against intelmeLv, with failures reported as 1048.
            if (intelme != null)
            {
                try
                {
                    // Same three-way rule as the chipset block: null intelmeLv gives true, a
                    // part-by-part difference gives true, full match gives false.
                    if (intelmeLv != null)
                    {
                        // A missing Content or a non-numeric part throws, leaving intelmeTF as it
                        // was.
                        string[] LnTemp = btn_intelme2.Content.ToString().Split('.');
                        string[] LvTemp = intelmeLv.Split('.');
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                intelmeTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                intelmeTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                intelmeTF = false;
                                break;
                            }
                        }
                    }
                    else if (intelmeLv == null)
                    {
                        intelmeTF = true;
                    }
                }
                catch
                {
                    // Code 1048 covers this block only, so the receiver can tell it apart from the
                    // neighbouring component checks.
                    UIntPtr mirror2 = new UIntPtr(1048);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (intelme == null)
                intelmeTF = false;

            // Intel RS block: btn_intelrs2 against intelrsLv, failures reported as 1049.
            if (intelrs != null)
            {
                try
                {
                    if (intelrsLv != null)
                    {
                        string[] LnTemp = btn_intelrs2.Content.ToString().Split('.');
                        string[] LvTemp = intelrsLv.Split('.');
                        // Parts past the end of intelrsLv throw only when every earlier part
                        // matched; any earlier difference breaks out first.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                intelrsTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                intelrsTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                intelrsTF = false;
                                break;
                            }
                        }
                    }
                    else if (intelrsLv == null)
                    {
                        intelrsTF = true;
                    }
                }
                catch {
                    // Code 1049, with intelrsTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1049);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (intelrs == null)
                intelrsTF = false;
            // VGA block: btn_vga2 against vgaLv, failures reported as 1050.
            if (vga != null)
            {
                try
                {
                    if (vgaLv != null)
                    {
                        string[] LnTemp = btn_vga2.Content.ToString().Split('.');
                        string[] LvTemp = vgaLv.Split('.');
                        // Comparison is numeric per part, so "9" against "10" counts as different
                        // and "010" against "10" counts as equal.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                vgaTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                vgaTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                vgaTF = false;
                                break;
                            }
                        }
                    }
                    else if (vgaLv == null)
                    {
                        vgaTF = true;
                    }
                }
                catch
                {
                    // Code 1050, with vgaTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1050);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (vga == null)
                vgaTF = false;
            // nvga block: btn_nvga2 against nvgaLv, failures reported as 1051.
            if (nvga != null)
            {
                try
                {
                    // A null nvgaLv skips parsing and sets nvgaTF true.
                    if (nvgaLv != null)
                    {
                        string[] LnTemp = btn_nvga2.Content.ToString().Split('.');
                        string[] LvTemp = nvgaLv.Split('.');
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                nvgaTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                nvgaTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                nvgaTF = false;
                                break;
                            }
                        }
                    }
                    else if (nvgaLv == null)
                    {
                        nvgaTF = true;
                    }
                }
                catch
                {
                    // Code 1051, with nvgaTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1051);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (nvga == null)
                nvgaTF = false;
            // Audio block: btn_audio2 against audioLv, failures reported as 1052.
            if (audio !=null)
            {
                try
                {
                    if (audioLv != null)
                    {
                        string[] LnTemp = btn_audio2.Content.ToString().Split('.');
                        string[] LvTemp = audioLv.Split('.');
                        // Each part is parsed as Int32, so a part above 2147483647 throws
                        // OverflowException into the catch.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                audioTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                audioTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                audioTF = false;
                                break;
                            }
                        }
                    }
                    else if (audioLv == null)
                    {
                        audioTF = true;
                    }
                }
                catch
                {
                    // Code 1052, with audioTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1052);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (audio == null)
                audioTF = false;
            // LAN block: btn_lan2 against lanLv, failures reported as 1053.
            if (lan != null)
            {
                try
                {
                    if (lanLv!=null)
                    {
                        string[] LnTemp = btn_lan2.Content.ToString().Split('.');
                        string[] LvTemp = lanLv.Split('.');
                        // The same early break on the first differing part applies here.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                lanTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                lanTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                lanTF = false;
                                break;
                            }
                        }
                    }
                    else if(lanLv == null)
                    {
                        lanTF = true;
                    }
                }
                catch
                {
                    // Code 1053, with lanTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1053);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (lan == null)
                lanTF = false;
            // WiFi block: btn_wifi2 against wifiLv, failures reported as 1054.
            if (wifi != null)
            {
                try
                {
                    if (wifiLv!=null)
                    {
                        string[] LnTemp = btn_wifi2.Content.ToString().Split('.');
                        string[] LvTemp = wifiLv.Split('.');
                        // Equality is decided only at the last button part, so a one-part version
                        // such as "5" against "5.2" compares just the 5 and gives false.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                wifiTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                wifiTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                wifiTF = false;
                                break;
                            }
                        }
                    }
                    else if(wifiLv ==null)
                    {
                        wifiTF = true;
                    }
                }catch
                {
                    // Code 1054, with wifiTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1054);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (wifi == null)
                wifiTF = false;
            // bt block: btn_bt2 against btLv, failures reported as 1055.
            if (bt != null)
            {
                try
                {
                    if (btLv != null)
                    {
                        string[] LnTemp = btn_bt2.Content.ToString().Split('.');
                        string[] LvTemp = btLv.Split('.');
                        // Same per-part integer comparison as the blocks above.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                btTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                btTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                btTF = false;
                                break;
                            }
                        }
                    }
                    else if (btLv == null)
                    {
                        btTF = true;
                    }
                }
                catch
                {
                    // Code 1055, with btTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1055);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (bt == null)
                btTF = false;
            // usb30 block: btn_usb302 against usb30Lv, failures reported as 1056.
            if (usb30 != null)
            {
                try
                {
                    if (usb30Lv!= null)
                    {
                        string[] LnTemp = btn_usb302.Content.ToString().Split('.');
                        string[] LvTemp = usb30Lv.Split('.');
                        // Same per-part integer comparison as the blocks above.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                usb30TF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                usb30TF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                usb30TF = false;
                                break;
                            }
                        }
                    }
                    else if (usb30Lv == null)
                    {
                        usb30TF = true;
                    }
                }
                catch
                {
                    // Code 1056, with usb30TF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1056);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (usb30 == null)
                usb30TF = false;
            // Card reader block: btn_cardreader2 against CreaderLv, failures reported as 1057.
            if (Creader != null)
            {
                try
                {
                    if (CreaderLv!= null)
                    {
                        string[] LnTemp = btn_cardreader2.Content.ToString().Split('.');
                        string[] LvTemp = CreaderLv.Split('.');
                        // Same per-part integer comparison as the blocks above.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                CreaderTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                CreaderTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                CreaderTF = false;
                                break;
                            }

                        }
                    }
                    else if (CreaderLv == null)
                    {
                        CreaderTF = true;
                    }
                }
                catch
                {
                    // Code 1057, with CreaderTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1057);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (Creader == null)
                CreaderTF = false;
            // Touchpad block: btn_touchpad2 against touchpadLv, failures reported as 1058.
            if (touchpad != null)
            {
                try
                {
                    if (touchpadLv!= null)
                    {
                        string[] LnTemp = btn_touchpad2.Content.ToString().Split('.');
                        string[] LvTemp = touchpadLv.Split('.');
                        // Same per-part integer comparison as the blocks above.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                touchpadTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                touchpadTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                touchpadTF = false;
                                break;
                            }
                        }
                    }
                    else if (touchpadLv == null)
                    {
                        touchpadTF = true;
                    }
                }
                catch
                {
                    // Code 1058, with touchpadTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1058);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (touchpad == null)
                touchpadTF = false;
            // The itself block compares against btn_driversUpdate2 rather than a button named
            // after the field, and reports failures as 1059.
            if (itself != null)
            {
                try
                {
                    if (itselfLv != null)
                    {
                        string[] LnTemp = btn_driversUpdate2.Content.ToString().Split('.');
                        string[] LvTemp = itselfLv.Split('.');
                        // Same per-part integer comparison as the blocks above.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                itselfTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                itselfTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                itselfTF = false;
                                break;
                            }
                        }
                    }
                    else if (itselfLv == null)
                    {
                        itselfTF = true;
                    }
                }
                catch {
                    // Code 1059, with itselfTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1059);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (itself == null)
                itselfTF = false;
            // Pswitch block: btn_powerSwitch2 against PswitchLv, failures reported as 1060.
            if (Pswitch != null)
            {
                try
                {
                    if (PswitchLv!= null)
                    {
                        string[] LnTemp = btn_powerSwitch2.Content.ToString().Split('.');
                        string[] LvTemp = PswitchLv.Split('.');
                        // Same per-part integer comparison as the blocks above.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                PswitchTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                PswitchTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                PswitchTF = false;
                                break;
                            }
                        }
                    }
                    else if (PswitchLv == null)
                    {
                        PswitchTF = true;
                    }
                }
                catch
                {
                    // Code 1060, with PswitchTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1060);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (Pswitch == null)
                PswitchTF = false;
            // This block uses usb_backupLv, which only usb_backup_detect fills from the
            // DisplayVersion registry value. It is compared against btn_usbBackup2, and failures
            // are reported as 1061.
            if (usb_backup != null)
            {
                try
                {
                    if (usb_backupLv!= null)
                    {
                        string[] LnTemp = btn_usbBackup2.Content.ToString().Split('.');
                        string[] LvTemp = usb_backupLv.Split('.');
                        // Same per-part integer comparison as the blocks above.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                usb_backupTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                usb_backupTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                usb_backupTF = false;
                                break;
                            }
                        }
                    }
                    else if (usb_backupLv == null)
                    {
                        usb_backupTF = true;
                    }
                }
                catch
                {
                    // Code 1061, with usb_backupTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1061);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (usb_backup == null)
                usb_backupTF = false;
            // marco block: btn_marco2 against marcoLv, failures reported as 1062.
            if (marco != null)
            {
                try
                {
                    if (marcoLv!= null)
                    {
                        string[] LnTemp = btn_marco2.Content.ToString().Split('.');
                        string[] LvTemp = marcoLv.Split('.');
                        // Same per-part integer comparison as the blocks above.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                marcoTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                marcoTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                marcoTF = false;
                                break;
                            }
                        }
                    }
                    else if (marcoLv == null)
                    {
                        marcoTF = true;
                    }
                }
                catch
                {
                    // Code 1062, with marcoTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1062);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (marco == null)
                marcoTF = false;
            // OSD block, the last per-part comparison: btn_osd2 against osdLv, failures reported
            // as 1063.
            if (osd != null)
            {
                try
                {
                    if (osdLv!= null)
                    {
                        string[] LnTemp = btn_osd2.Content.ToString().Split('.');
                        string[] LvTemp = osdLv.Split('.');
                        // Same per-part integer comparison as the blocks above.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            int LnTemp2 = Convert.ToInt32(LnTemp[x]);
                            int LvTemp2 = Convert.ToInt32(LvTemp[x]);
                            if (LnTemp2 > LvTemp2)
                            {
                                osdTF = true;
                                break;
                            }
                            else if (LnTemp2 < LvTemp2)
                            {
                                osdTF = true;
                                break;
                            }
                            else if (x == LnTemp.Length - 1 && LnTemp2 == LvTemp2)
                            {
                                osdTF = false;
                                break;
                            }
                        }
                    }
                    else if (osdLv == null)
                    {
                        osdTF = true;
                    }
                }
                catch
                {
                    // Code 1063, with osdTF unchanged.
                    UIntPtr mirror2 = new UIntPtr(1063);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
            else if (osd == null)
                osdTF = false;
            // This section is gated on biosLv, not on a component field. When bios_detect produced
            // no version, neither the BIOS nor the EC comparison runs and biosTF and ec_TF keep
            // their old values.
            if (biosLv != null)
            {
                //BIOS & EC
                try
                {
                    // When bios is null the date and suffix checks are skipped, so biosTF keeps
                    // its prior value into the EC merge at the end.
                    if (bios != null)
                    {
                        // biosLn is YYYY/MM/DD from bios_detect, and bios is split the same way on
                        // '/'.
                        string[] LnTemp = biosLn.Split('/');
                        string[] LvTemp = bios.Split('/');
                        // Both accumulators start null and string concatenation treats null as
                        // empty, so the parts join into eight digits such as YYYYMMDD.
                        string LnTemp2 = null;
                        string LvTemp2 = null;
                        // The loop follows biosLn's part count. A bios value with fewer parts
                        // throws IndexOutOfRangeException, reported as 1064.
                        for (int x = 0; x < LnTemp.Length; x++)
                        {
                            LnTemp2 = LnTemp2 + LnTemp[x];//2022/12/28
                            LvTemp2 = LvTemp2 + LvTemp[x];//2022/12/28
                        }
                        // The joined digits are compared as one Int32. An eight-digit date fits,
                        // and a non-numeric part throws FormatException into the catch.
                        if (Convert.ToInt32(LnTemp2) > Convert.ToInt32(LvTemp2))
                        {
                            biosTF = true;
                        }
                        else if (Convert.ToInt32(LnTemp2) < Convert.ToInt32(LvTemp2))
                        {
                            biosTF = true;
                        }
                        else if (Convert.ToInt32(LnTemp2) == Convert.ToInt32(LvTemp2))
                        {
                            // biosLv was already cut after its last dot in bios_detect. Here
                            // LastIndexOf usually returns -1, and the whole string is taken from
                            // index 0.
                            string biostemp1 = biosLv.Substring(biosLv.LastIndexOf(".") + 1, biosLv.Length - (biosLv.LastIndexOf(".") + 1));
                            // The same cut is applied to btn_bios2.Tag, whose text must hold the
                            // counterpart version. A null Tag throws into the catch.
                            string biostemp2 = btn_bios2.Tag.ToString().Substring(btn_bios2.Tag.ToString().LastIndexOf(".") + 1, btn_bios2.Tag.ToString().Length - (btn_bios2.Tag.ToString().LastIndexOf(".") + 1));
                            if (biostemp1.Contains("T"))
                            {
                                // Everything from the last T onward is dropped. "R1AT05" becomes
                                // "R1A".
                                biostemp1 = biostemp1.Substring(0, biostemp1.LastIndexOf("T"));
                            }
                            if (biostemp2.Contains("T"))
                            {
                                biostemp2 = biostemp2.Substring(0, biostemp2.LastIndexOf("T"));
                            }
                            // A leading R is removed, so "R1A" becomes "1A". An empty suffix, such
                            // as one that began with T, throws here and reports 1064.
                            if (biostemp1.Substring(0, 1) == "R")
                            {
                                biostemp1 = biostemp1.Substring(1, biostemp1.Length - 1);
                            }
                            if (biostemp2.Substring(0, 1) == "R")
                            {
                                biostemp2 = biostemp2.Substring(1, biostemp2.Length - 1);
                            }
                            // A trailing R on either side sets biosTF false without any numeric
                            // comparison. Otherwise any hex difference, lower or higher, sets it.
                            if (biostemp1.Substring(biostemp1.Length - 1, 1) == "R" || biostemp2.Substring(biostemp2.Length - 1, 1) == "R")
                            {
                                // This branch sets biosTF false without parsing either suffix as
                                // hex.
                                biosTF = false;
                                // The biostemp field is read here, not set in this method. Only
                                // when it equals biosLv is it written into btn_bios2.Tag.
                                if (biosLv == biostemp)
                                {
                                    btn_bios2.Tag = biostemp;
                                }
                            }
                            else if (Convert.ToInt32(biostemp1, 16) == Convert.ToInt32(biostemp2, 16))
                            {
                                // Suffixes are compared as hex numbers, so "1A" and "01a" both
                                // parse to 26 and count as equal.
                                biosTF = false;
                            }
                            else if (Convert.ToInt32(biostemp1, 16) != Convert.ToInt32(biostemp2, 16))
                            {
                                // Any difference, e.g. "1A" (26) against "1B" (27), flags the
                                // BIOS. Text that is not valid hex throws and reports 1064.
                                biosTF = true;
                            }
                        }
                    }
                }catch
                {
                    // Code 1064 leaves biosTF as it was, and the EC try below still runs.
                    UIntPtr mirror2 = new UIntPtr(1064);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
                // The EC comparison has its own try so that a BIOS parse failure does not stop it.
                // It is still inside the biosLv gate above.
                try
                {
                    // With no ecLn from bios_detect the EC check and the merge are both skipped,
                    // leaving biosTF as set above.
                    if (ecLn != null)
                    {
                        // Every branch here assigns ec_TF, so the merge below never sees a value
                        // left over from an earlier call. A null ec throws on Contains, which is
                        // reported as 1065.
                        if (ecLn.Contains("T") && ec.Contains("T"))
                        {
                            // The index of T in each string marks where the main hex value ends.
                            // bios_detect puts it after the letter, one mode digit and two hex
                            // digits.
                            int temp1 = ecLn.IndexOf("T");
                            int temp2 = ec.IndexOf("T");
                            // Substring starts at 1, so the leading R/F letter is never compared.
                            // "F10aT03" and "R10aT03" both yield "10a" (266).
                            if (Convert.ToInt32(ecLn.Substring(1, temp1 - 1), 16) == Convert.ToInt32(ec.Substring(1, temp2 - 1), 16))
                            {
                                // With the main values equal, the text after T is compared as hex.
                                // "03" against "04" differs, so ec_TF becomes true.
                                if (Convert.ToInt32(ecLn.Substring(temp1 + 1, ecLn.Length - (temp1 + 1)), 16) == Convert.ToInt32(ec.Substring(temp2 + 1, ec.Length - (temp2 + 1)), 16))
                                {
                                    ec_TF = false;
                                }
                                else
                                {
                                    ec_TF = true;
                                }
                            }
                            else
                            {
                                ec_TF = true;
                            }
                        }
                        else if (ec.Contains("T"))
                        {
                            // A T suffix on only one side counts as a difference, whatever the
                            // main values are.
                            ec_TF = true;
                        }
                        else if (ecLn.Contains("T"))
                        {
                            ec_TF = true;
                        }

                        else if (Convert.ToInt32(ec.Substring(1, ec.Length - 1), 16) == Convert.ToInt32(ecLn.Substring(1, ecLn.Length - 1), 16))
                        {
                            // Without any T, everything after the first letter is compared as one
                            // hex number. "R2b5" and "F2b5" both give 0x2b5 and match.
                            ec_TF = false;
                        }
                        else if (Convert.ToInt32(ec.Substring(1, ec.Length - 1), 16) < Convert.ToInt32(ecLn.Substring(1, ecLn.Length - 1), 16))
                        {
                            // Both orderings of the values set ec_TF true, so only an exact match
                            // leaves it false.
                            ec_TF = true;
                        }
                        else if (Convert.ToInt32(ec.Substring(1, ec.Length - 1), 16) > Convert.ToInt32(ecLn.Substring(1, ecLn.Length - 1), 16))
                        {
                            ec_TF = true;
                        }
                        // Both fields are non-null here by the enclosing checks, so this merge
                        // runs whenever the EC comparison finishes.
                        if (biosLv != null && ecLn != null)
                        {
                            // biosTF stays false only when neither the BIOS date/suffix nor the EC
                            // differs, and any single difference makes it true.
                            if (biosTF == false && ec_TF == false)
                            {
                                biosTF = false;
                            }
                            else
                            {
                                biosTF = true;
                            }
                        }
                    }
                }catch
                {
                    // Code 1065 covers EC parsing and a null ec. biosTF then keeps its value from
                    // the BIOS part without the EC merge.
                    UIntPtr mirror2 = new UIntPtr(1065);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, mirror2, IntPtr.Zero);
                }
            }
        }
    }
}
