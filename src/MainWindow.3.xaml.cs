/*
 * Collects installed driver and utility names and versions for a set of expected components,
 * comparing each expected description with WMI device and driver records, registry uninstall and
 * device-class keys, and file version resources. detect either runs the full pass when resume is
 * null, or reruns only the detector named by resume. Each component X writes the matched name to
 * XLn and its version to XLv, and most detectors run only when the expected-value field X is
 * non-null. first_detect fills nine components from three shared WMI queries, while the other
 * detectors each query on their own. Every text read is passed through clean before it is
 * compared, and any exception inside a detector is swallowed and reported by a broadcast
 * SendMessage with HWND_BROADCAST, MSG_SHOW and a code distinct to that try block, leaving any
 * fields set before the failure in place.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Management;
using Microsoft.Win32;
using System.Diagnostics;

namespace test1
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Strips the trailing space characters of cleanin in place and returns the same string, so
        /// callers can rely on either the ref update or the return value. TrimEnd removes the whole
        /// run of spaces at once, so the loop body runs at most once: "Audio  " becomes "Audio".
        /// Only ' ' is removed; tabs and leading spaces stay. An empty string comes back unchanged,
        /// while a null argument throws on the Length check.
        /// </summary>
        public string clean(ref String cleanin)
        {
            while (cleanin.Length > 0 && cleanin.Substring(cleanin.Length - 1, 1) == " ") 
            {
                if (cleanin.Substring(cleanin.Length - 1, 1) == " ")
                    cleanin = cleanin.TrimEnd(new Char[] { ' ' });
            }
            return cleanin;
        }
        /// <summary>
        /// Dispatches on the resume field: null runs the full pass, a recognised name runs only
        /// that component's detector, and any other value does nothing. In the full pass
        /// first_detect runs first, and lan, cardreader and bt then run their own queries. The
        /// other WMI-based single detectors are not called there, because first_detect already
        /// fills their fields.
        /// </summary>
        public void detect()
        {
            if (resume == null)
            {
                // first_detect covers chipset, intelrs, vga, nvga, wifi, audio, touchpad, intelme
                // and usb30 in three shared WMI scans, which is why their single detectors do not
                // appear in this list.
                first_detect();
                lan_detect();
                cardreader_detect();
                bt_detect();
                osd_detect();
                itself_detect();
                Pswitch_detect();
                marco_detect();
                usb_backup_detect();
                bios_detect();
            }
            else if(resume == "chipset")
            {
                // The resumed branches from chipset through bt sleep one second on the calling
                // thread before their detector runs. The full pass above has no such wait.
                System.Threading.Thread.Sleep(1000);
                chipset_detect();
            }
            else if (resume == "intelme")
            {
                System.Threading.Thread.Sleep(1000);
                mei_detect();
            }
            else if (resume == "intelrs")
            {
                System.Threading.Thread.Sleep(1000);
                irst_detect();
            }
            else if (resume == "vga")
            {
                System.Threading.Thread.Sleep(1000);
                vga_detect();
            }
            else if (resume == "nvga")
            {
                System.Threading.Thread.Sleep(1000);
                nvga_detect();
            }
            else if (resume == "lan")
            {
                System.Threading.Thread.Sleep(1000);
                lan_detect();
            }
            else if (resume == "wifi")
            {
                System.Threading.Thread.Sleep(1000);
                wifi_detect();
            }
            else if (resume == "audio")
            {
                System.Threading.Thread.Sleep(1000);
                audio_detect();
            }
            else if (resume == "cardreader")
            {
                System.Threading.Thread.Sleep(1000);
                cardreader_detect();
            }
            else if (resume == "usb30")
            {
                System.Threading.Thread.Sleep(1000);
                usb30_detect();
            }
            else if (resume == "touchpad")
            {
                System.Threading.Thread.Sleep(1000);
                touchpad_detect();
            }
            else if (resume == "bt")
            {
                System.Threading.Thread.Sleep(1000);
                bt_detect();
            }
            else if (resume == "osd")
            {
                // The branches from osd onward call their detector at once, without the one-second
                // wait.
                osd_detect();
            }
            else if (resume == "itself")
            {
                itself_detect();
            }
            else if (resume == "Pswitch")
            {
                Pswitch_detect();
            }
            else if (resume == "marco")
            {
                marco_detect();
            }
            else if (resume == "usb_backup")
            {
                usb_backup_detect();
            }
            else if (resume == "bios")
            {
                bios_detect();
            }
        }

        /// <summary>
        /// Fills nine components in one pass over three WMI classes. Each scan has its own try
        /// block, so a failure in the PnP-entity scan (code 1025) still lets the signed-driver scan
        /// (1026) and the system-driver scan (1027) run. Inside a scan, each component accepts only
        /// its first match, guarded by its Ln field being null, so values left from an earlier call
        /// are kept rather than refreshed.
        /// </summary>
        public void first_detect()
        {
            try
            {
                //PNP device
                var owin = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity");
                // Every PnP entity is visited; this class is searched only for the chipset, and
                // the loop has no early exit.
                foreach (ManagementObject obj in owin.Get())
                {
                    string DN = null;
                    if (obj["Description"] != null)
                    {
                        DN = obj["Description"].ToString();
                        // clean trims DN in place through ref, so the comparisons below see the
                        // description without trailing spaces; an expected value that itself ends
                        // in a space can never match.
                        clean(ref DN);
                        // chipsetLn takes the description of the first PnP entity that equals
                        // chipset. The chipsetLn == null guard keeps later entities from
                        // overwriting it, but the loop still runs to the end.
                        if (chipset != null && chipsetLn == null && DN == chipset)
                        {
                            chipsetLn = DN;

                            // The version is looked up only once the device is found. The version
                            // resource of a fixed DLL is preferred. When that DLL is missing, a
                            // readme is parsed, but only if oslabel shows one of the three listed
                            // Windows names; on any other system chipsetLv is left as it was.
                            if (File.Exists(@"C:\Program Files\Intel\Intel(R) Chipset Device Software\CSVer.dll"))
                            {
                                chipsetLv = FileVersionInfo.GetVersionInfo(@"C:\Program Files\Intel\Intel(R) Chipset Device Software\CSVer.dll").ProductVersion;
                                if (chipsetLv.Split('.').Length < 4)
                                    chipsetLv += ".0";
                            }
                            else if(oslabel.Content.ToString() == "Windows 8" || oslabel.Content.ToString() == "Windows 8.1" || oslabel.Content.ToString() == "Windows 7")
                            {
                                // chipsetLv is cleared before the readme is read, so it stays null
                                // when the readme is missing or has fewer than four lines.
                                chipsetLv = null;
                                if (File.Exists(@"C:\Program Files (x86)\Intel\InfInst\readme.txt"))
                                {
                                    int line = 0;
                                    StreamReader sr = new StreamReader(@"C:\Program Files (x86)\Intel\InfInst\readme.txt", System.Text.Encoding.Default); //定要用預設的編碼方式開啟 unicode檔

                                    String context = sr.ReadLine();

                                    while (context != null)
                                    {
                                        if (line == 3)
                                        {
                                            // Takes the 10 characters that start at index 12 of
                                            // the fourth line. A line shorter than 22 characters
                                            // makes Substring throw, and the catch below reports
                                            // 1025 with chipsetLn already set.
                                            chipsetLv = context.Substring(12, 10);
                                            line = 0;
                                            break;
                                        }
                                        context = sr.ReadLine();
                                        line++;
                                    }
                                    sr.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // A failure anywhere in the PnP-entity scan is broadcast with code 1025 in lParam,
                // and the method goes on to the signed-driver scan.
                UIntPtr lParam = new UIntPtr(1025);
                SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
            }

            try
            {
                //signed device
                var owin2 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPSignedDriver");
                // One enumeration of the signed drivers serves seven components at once, so each
                // record is tested against every expected value that is still unmatched.
                foreach (ManagementObject obj in owin2.Get())
                {
                    string DN = null;
                    if (obj["Description"] != null)
                    {
                        DN = obj["Description"].ToString();
                        clean(ref DN);
                        // raid_exist decides whether intelrs2 or intelrs is compared first for
                        // each record. Whichever one matches sets intelrsLn, and the outer guard
                        // then skips this block for every later record, so the first matching
                        // record in enumeration order is kept.
                        if (intelrs != null && intelrsLn == null)
                        {
                            if (raid_exist == true)
                            {
                                if (DN == intelrs2)
                                {
                                    intelrsLn = DN;
                                    // DriverVersion is converted with ToString, so a matching
                                    // record whose DriverVersion is null throws and ends the whole
                                    // signed-driver scan through the 1026 catch.
                                    intelrsLv = obj["DriverVersion"].ToString();
                                }
                                if (intelrsLv == null && DN == intelrs)
                                {
                                    intelrsLn = DN;
                                    intelrsLv = obj["DriverVersion"].ToString();
                                }
                            }
                            else if (raid_exist == false)
                            {
                                if (DN == intelrs)
                                {
                                    intelrsLn = DN;
                                    intelrsLv = obj["DriverVersion"].ToString();
                                }
                                if (intelrsLv == null && DN == intelrs2)
                                {
                                    intelrsLn = DN;
                                    intelrsLv = obj["DriverVersion"].ToString();
                                }   
                            }
                        }
                        // vga, nvga, wifi and audio each take the first signed driver whose
                        // trimmed description equals the expected value, and the DriverVersion of
                        // that same record becomes the version.
                        if (vga != null && vgaLn == null && DN == vga)
                        {
                            vgaLn = DN;
                            vgaLv = obj["DriverVersion"].ToString();
                        }
                        if (nvga != null && nvgaLn == null && DN == nvga)
                        {
                            nvgaLn = DN;
                            nvgaLv = obj["DriverVersion"].ToString();
                        }
                        if (wifi != null && wifiLn == null && DN == wifi)
                        {
                            wifiLn = DN;
                            wifiLv = obj["DriverVersion"].ToString();
                        }
                        if (audio != null && audioLn == null && DN == audio)
                        {
                            audioLn = DN;
                            audioLv = obj["DriverVersion"].ToString();
                        }
                        // touchpad is tried before touchpad2 on the same record. touchpad2 counts
                        // only when it is set, and the first record that matches either one fills
                        // touchpadLn.
                        if (touchpad != null && touchpadLn == null)
                        {
                            if (DN == touchpad)
                            {
                                touchpadLn = DN;
                                touchpadLv = obj["DriverVersion"].ToString();
                            }
                            if (touchpad2 != null && touchpadLn == null && DN == touchpad2)
                            {
                                touchpadLn = DN;
                                touchpadLv = obj["DriverVersion"].ToString();
                            }
                        }
                        // The scan stops early only when all seven Ln fields are non-null.
                        // chipsetLn comes from the previous scan, so if the chipset was not found
                        // there, or any of these components stays unmatched, every signed driver
                        // is visited.
                        if (chipsetLn != null && intelrsLn != null && vgaLn != null && nvgaLn != null && wifiLn != null && audioLn != null && touchpadLn != null)                        
                            break;
                    }
                }
            }
            catch
            {
                UIntPtr lParam = new UIntPtr(1026);
                SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
            }

            try
            {
                // System driver
                var owin3 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_SystemDriver");
                // System drivers are searched for two components, and their version comes from the
                // driver file rather than from WMI.
                foreach (ManagementObject obj in owin3.Get())
                {
                    string DN = null;
                    if (obj["Description"] != null)
                    {
                        DN = obj["Description"].ToString();
                        clean(ref DN);
                        // The driver is matched when its description contains the first 11
                        // characters of intelme, not by equality, so descriptions that differ
                        // after those characters still match. An intelme shorter than 11
                        // characters makes Substring throw, which ends this scan with code 1027.
                        if (intelme != null && intelmeLn == null && DN.Contains(intelme.Substring(0, 11)))
                        {
                            intelmeLn = DN;
                            // mei_path and usb30_path are fields, so the paths found here stay set
                            // after the method returns; they are read again just after the loop.
                            mei_path = obj["PathName"].ToString();
                        }
                        // usb30 only gates this test: the description is checked against a fixed
                        // text, not against the value of usb30.
                        if (usb30 != null && usb30Ln == null && DN.Contains("Intel(R) USB 3.0"))
                        {
                            usb30Ln = DN;
                            usb30_path = obj["PathName"].ToString();
                        }
                        // Stops once both drivers are found; otherwise every system driver is
                        // visited.
                        if (intelmeLn != null && usb30Ln != null)
                            break;
                    }
                }

                // Reads ProductVersion from the driver file's version resource. With no path, or
                // no file on disk, the Lv field keeps its earlier value.
                if (mei_path != null && File.Exists(mei_path))
                {
                    intelmeLv = FileVersionInfo.GetVersionInfo(mei_path).ProductVersion;
                }
                if (usb30_path != null && File.Exists(usb30_path))
                {
                    usb30Lv = FileVersionInfo.GetVersionInfo(usb30_path).ProductVersion;
                }
            }
            catch
            {
                // Code 1027 covers the system-driver scan and both file version reads after it.
                UIntPtr lParam = new UIntPtr(1027);
                SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Repeats the chipset part of first_detect on its own for a resumed run. It is skipped
        /// when chipset is null, and it reports failures as 1028.
        /// </summary>
        public void chipset_detect()
        {
            if (chipset != null)
            {
                try
                {
                    //PNP device
                    var owin = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPEntity");
                    foreach (ManagementObject obj in owin.Get())
                    {
                        string DN = null;
                        if (obj["Description"] != null)
                        {
                            DN = obj["Description"].ToString();
                            clean(ref DN);
                            // Nothing is updated if chipsetLn already holds a value from an
                            // earlier pass; a resumed run refreshes the chipset only after
                            // chipsetLn has been cleared, and only from the entity that equals
                            // chipset.
                            if (chipset != null && chipsetLn == null && DN == chipset)
                            {
                                chipsetLn = DN;

                                // Same version lookup as in first_detect: the DLL version padded
                                // to four parts, or else the readme slice when the system is one
                                // of the three listed Windows names.
                                if (File.Exists(@"C:\Program Files\Intel\Intel(R) Chipset Device Software\CSVer.dll"))
                                {
                                    chipsetLv = FileVersionInfo.GetVersionInfo(@"C:\Program Files\Intel\Intel(R) Chipset Device Software\CSVer.dll").ProductVersion;
                                    if (chipsetLv.Split('.').Length < 4)
                                        chipsetLv += ".0";
                                }
                                else if (oslabel.Content.ToString() == "Windows 8" || oslabel.Content.ToString() == "Windows 8.1" || oslabel.Content.ToString() == "Windows 7")
                                {
                                    chipsetLv = null;
                                    if (File.Exists(@"C:\Program Files (x86)\Intel\InfInst\readme.txt"))
                                    {
                                        int line = 0;
                                        StreamReader sr = new StreamReader(@"C:\Program Files (x86)\Intel\InfInst\readme.txt", System.Text.Encoding.Default); //定要用預設的編碼方式開啟 unicode檔

                                        String context = sr.ReadLine();

                                        while (context != null)
                                        {
                                            if (line == 3)
                                            {
                                                // Same slice as in first_detect, characters 12 to 21
                                                // of the fourth line. A shorter line throws into the
                                                // 1028 catch.
                                                chipsetLv = context.Substring(12, 10);
                                                line = 0;
                                                break;
                                            }
                                            context = sr.ReadLine();
                                            line++;
                                        }
                                        sr.Close();
                                    }
                                }                      
                            }
                        }
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1028);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Unlike first_detect, this has no intelmeLn == null guard. It overwrites intelmeLn with
        /// the first system driver whose description contains the first 11 characters of intelme,
        /// then reads the version from that driver's file. The path is held in a local, so mei_path
        /// is not changed.
        /// </summary>
        public void mei_detect()
        {
            if (intelme != null)
            {
                try
                {
                    string path_tmp = null, DN = null;
                    // System driver
                    var owin3 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_SystemDriver");
                    foreach (ManagementObject obj in owin3.Get())
                    {
                        if (obj["Description"] != null)
                        {
                            DN = obj["Description"].ToString();
                            clean(ref DN);
                            // Containment on an 11-character prefix, as in first_detect; intelme
                            // must be at least 11 characters long, or Substring throws into the
                            // 1029 catch.
                            if (DN.Contains(intelme.Substring(0, 11)))
                            {
                                intelmeLn = DN;
                                path_tmp = obj["PathName"].ToString();
                                break;
                            }
                        }
                    }
                    // File.Exists returns false for a null path, so when no driver matched,
                    // intelmeLv keeps its earlier value.
                    if (File.Exists(path_tmp))
                    {
                        intelmeLv = FileVersionInfo.GetVersionInfo(path_tmp).ProductVersion;
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1029);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Searches the signed drivers in up to two full passes, first for the preferred name and
        /// then for the other, with raid_exist choosing the order. A match in the first pass ends
        /// that pass with break and overwrites intelrsLn and intelrsLv.
        /// </summary>
        public void irst_detect()
        {
            if (intelrs != null)
            {
                try
                {
                    string DN = null;
                    //signed device
                    if (raid_exist == false)
                    {
                        var owin2 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPSignedDriver");
                        foreach (ManagementObject obj in owin2.Get())
                        {
                            if (obj["Description"] != null)
                            {
                                DN = obj["Description"].ToString();
                                clean(ref DN);
                                if (DN == intelrs)
                                {
                                    // intelrsLn is rebuilt from the raw description and cleaned
                                    // again, which gives the same text as DN.
                                    intelrsLn = obj["Description"].ToString();
                                    clean(ref intelrsLn);
                                    intelrsLv = obj["DriverVersion"].ToString();
                                    break;
                                }
                            }
                        }
                        // The second pass runs only while intelrsLv is null, so a version left
                        // from an earlier detection also suppresses it. Calling Get again runs the
                        // WMI query a second time rather than reusing the first results.
                        if (intelrsLv == null)
                        {
                            foreach (ManagementObject obj in owin2.Get())
                            {
                                if (obj["Description"] != null)
                                {
                                    DN = obj["Description"].ToString();
                                    clean(ref DN);
                                    if (DN == intelrs2)
                                    {
                                        intelrsLn = obj["Description"].ToString();
                                        clean(ref intelrsLn);
                                        intelrsLv = obj["DriverVersion"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else if (raid_exist == true)
                    {
                        // When raid_exist is true, intelrs2 is searched first and intelrs is the
                        // fallback, which reverses the order of the branch above.
                        var owin2 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPSignedDriver");
                        foreach (ManagementObject obj in owin2.Get())
                        {
                            if (obj["Description"] != null)
                            {
                                DN = obj["Description"].ToString();
                                clean(ref DN);
                                if (DN == intelrs2)
                                {
                                    intelrsLn = obj["Description"].ToString();
                                    clean(ref intelrsLn);
                                    intelrsLv = obj["DriverVersion"].ToString();
                                    break;
                                }
                            }
                        }
                        if (intelrsLv == null)
                        {
                            foreach (ManagementObject obj in owin2.Get())
                            {
                                if (obj["Description"] != null)
                                {
                                    DN = obj["Description"].ToString();
                                    clean(ref DN);
                                    if (DN == intelrs)
                                    {
                                        intelrsLn = obj["Description"].ToString();
                                        clean(ref intelrsLn);
                                        intelrsLv = obj["DriverVersion"].ToString();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1030);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Refreshes vgaLn and vgaLv from the first signed driver whose trimmed description equals
        /// vga, overwriting earlier values. When nothing matches, both fields keep what they held.
        /// Failures report 1031.
        /// </summary>
        public void vga_detect()
        {
            if (vga != null)
            {
                try
                {
                    string DN = null;
                    //signed device
                    var owin2 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPSignedDriver");
                    foreach (ManagementObject obj in owin2.Get())
                    {
                        if (obj["Description"] != null)
                        {
                            DN = obj["Description"].ToString();
                            clean(ref DN);
                            if (DN == vga)
                            {
                                vgaLn = obj["Description"].ToString();
                                clean(ref vgaLn);
                                vgaLv = obj["DriverVersion"].ToString();
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1031);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Same lookup as vga_detect, keyed on nvga and reporting failures as 1032.
        /// </summary>
        public void nvga_detect()
        {
            if (nvga != null)
            {
                try
                {
                    string DN = null;
                    //signed device
                    var owin2 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPSignedDriver");
                    foreach (ManagementObject obj in owin2.Get())
                    {
                        if (obj["Description"] != null)
                        {
                            DN = obj["Description"].ToString();
                            clean(ref DN);
                            if (DN == nvga)
                            {
                                nvgaLn = obj["Description"].ToString();
                                clean(ref nvgaLn);
                                nvgaLv = obj["DriverVersion"].ToString();
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1032);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Scans the uninstall entries for a DisplayName that contains both lan and the word Suite.
        /// The loop has no break, so when several entries match, the last one in subkey order wins.
        /// </summary>
        public void lan_detect()
        {
            if (lan != null)
            {
                try
                {
                    RegistryKey rsub = Registry.LocalMachine;
                    RegistryKey r = Registry.LocalMachine;
                    // This is the 32-bit uninstall view: Wow6432Node on 64-bit Windows, the key
                    // itself on 32-bit Windows.
                    string path = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                    //開啟主機資料庫
                    rsub = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(path, true);

                    // If the uninstall key is absent, OpenSubKey returns null and GetSubKeyNames
                    // throws into the 1033 catch.
                    foreach (String sub in rsub.GetSubKeyNames())
                    {
                        r = rsub.OpenSubKey(sub, true);
                        // Both Contains tests are ordinal and case-sensitive, and an entry without
                        // DisplayName is skipped by the null check before them.
                        if (r.GetValue("DisplayName") != null && r.GetValue("DisplayName").ToString().Contains(lan) && r.GetValue("DisplayName").ToString().Contains("Suite"))
                        {
                            lanLn = r.GetValue("DisplayName").ToString();
                            clean(ref lanLn);
                            // DisplayVersion is converted with ToString, so a matching entry
                            // without one throws and ends the scan with lanLn already set and code
                            // 1033.
                            lanLv = r.GetValue("DisplayVersion").ToString();
                        }
                        r.Close();
                    }
                    rsub.Close();
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1033);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }
        
        /// <summary>
        /// Same lookup as vga_detect, keyed on wifi and reporting failures as 1034.
        /// </summary>
        public void wifi_detect()
        {
            if (wifi != null)
            {
                try
                {
                    string DN = null;
                    //signed device
                    var owin2 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPSignedDriver");
                    foreach (ManagementObject obj in owin2.Get())
                    {
                        if (obj["Description"] != null)
                        {
                            DN = obj["Description"].ToString();
                            clean(ref DN);
                            if (DN == wifi)
                            {
                                wifiLn = obj["Description"].ToString();
                                clean(ref wifiLn);
                                wifiLv = obj["DriverVersion"].ToString();
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1034);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Same lookup as vga_detect, keyed on audio and reporting failures as 1035.
        /// </summary>
        public void audio_detect()
        {
            if (audio != null)
            {
                try
                {
                    string DN = null;

                    //signed device
                    var owin2 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPSignedDriver");
                    foreach (ManagementObject obj in owin2.Get())
                    {
                        if (obj["Description"] != null)
                        {
                            DN = obj["Description"].ToString();
                            clean(ref DN);
                            if (DN == audio)
                            {
                                audioLn = obj["Description"].ToString();
                                clean(ref audioLn);
                                audioLv = obj["DriverVersion"].ToString();
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1035);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Looks for the card reader first among the subkeys of one device-class key, matching
        /// DriverDesc exactly against Creader. Only when that finds nothing does it fall back to
        /// the 32-bit uninstall entries, where Creader or Creader2 is accepted. Failures outside
        /// the fallback's inner try blocks report 1036.
        /// </summary>
        public void cardreader_detect()
        {
            if (Creader != null)
            {
                try
                {
                    RegistryKey rsub = Registry.LocalMachine;
                    RegistryKey r = Registry.LocalMachine;
                    string path = @"SYSTEM\ControlSet001\Control\Class\{4D36E970-E325-11CE-BFC1-08002BE10318}";
                    //開啟主機資料庫
                    rsub = Registry.LocalMachine.OpenSubKey(path, true);

                    foreach (String sub in rsub.GetSubKeyNames())
                    {
                        // Properties is left out; every other subkey is opened and checked, and
                        // one without DriverDesc is closed without a match.
                        if (sub != "Properties")
                        {
                            r = Registry.LocalMachine.OpenSubKey(path + @"\" + sub, true);

                            if (r.GetValue("DriverDesc") != null)
                            {
                                String tmp = r.GetValue("DriverDesc").ToString(); //取驅動名稱  
                                int length = tmp.Length;
                                // Removes one trailing space before clean runs. An empty
                                // DriverDesc makes Substring(-1, 1) throw, which ends the whole
                                // method through the 1036 catch.
                                if (tmp.Substring(length - 1, 1) == " ")
                                {
                                    tmp = tmp.Substring(0, length - 1);
                                    clean(ref tmp);
                                }
                                // The loop has no break, so if several entries carry the same
                                // description, the last one visited supplies CreaderLv.
                                if (tmp == Creader)
                                {
                                    CreaderLn = tmp;
                                    clean(ref CreaderLn);
                                    // A matching entry must have DriverVersion. If it is missing,
                                    // ToString throws, and the method stops with code 1036 and
                                    // CreaderLn set, so the uninstall fallback never runs.
                                    CreaderLv = r.GetValue("DriverVersion").ToString();
                                }
                            }
                            r.Close();
                        }
                    }
                    rsub.Close();
                    // The fallback runs only when the class scan matched nothing. A CreaderLn left
                    // from an earlier call also prevents it.
                    if (CreaderLn == null)
                    {
                        RegistryKey rsub2 = Registry.LocalMachine;
                        RegistryKey r2 = Registry.LocalMachine;
                        string path2 = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
                        rsub2 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(path2, true);

                        foreach (String sub in rsub2.GetSubKeyNames())
                        {
                            r2 = rsub2.OpenSubKey(sub, true);
                            // Each comparison has its own empty catch, so entries without
                            // DisplayName or DisplayVersion are passed over without stopping the
                            // loop. The Creader2 test runs after the Creader test, and a later
                            // matching entry overwrites an earlier one.
                            try
                            {
                                if (r2.GetValue("DisplayName").ToString() == Creader)
                                {
                                    CreaderLn = r2.GetValue("DisplayName").ToString();
                                    clean(ref CreaderLn);
                                    CreaderLv = r2.GetValue("DisplayVersion").ToString();
                                }
                            }
                            catch { }
                            try
                            {
                                if (r2.GetValue("DisplayName").ToString() == Creader2)
                                {
                                    CreaderLn = r2.GetValue("DisplayName").ToString();
                                    clean(ref CreaderLn);
                                    CreaderLv = r2.GetValue("DisplayVersion").ToString();
                                }
                            }
                            catch { }
                            r2.Close();
                        }
                        rsub2.Close();
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1036);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Overwrites usb30Ln with the first system driver whose trimmed description contains a
        /// fixed text, then reads usb30Lv from that driver file's product version. usb30 only
        /// decides whether the search runs; its value is never compared. Failures report 1037.
        /// </summary>
        public void usb30_detect()
        {
            if (usb30 != null)
            {
                try
                {
                    var owin = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_SystemDriver");
                    string path_tmp = null;
                    foreach (ManagementObject obj in owin.Get())
                    {
                        if (obj["Description"] != null)
                        {
                            string DN = obj["Description"].ToString();
                            clean(ref DN);
                            if (DN.Contains("Intel(R) USB 3.0"))
                            {
                                usb30Ln = DN;
                                path_tmp = obj["PathName"].ToString();
                                break;
                            }
                        }
                    }
                    // path_tmp stays null when no driver matched, and File.Exists(null) returns
                    // false, so usb30Lv keeps its earlier value.
                    if (File.Exists(path_tmp))
                    {
                        usb30Lv = FileVersionInfo.GetVersionInfo(path_tmp).ProductVersion;
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1037);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Overwrites touchpadLn and touchpadLv from the first signed driver that matches touchpad,
        /// or touchpad2 as the alternative, and stops at the first hit. Failures report 1038.
        /// </summary>
        public void touchpad_detect()
        {
            if (touchpad != null)
            {
                try
                {
                    string DN = null;
                    //signed device
                    var owin2 = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_PnPSignedDriver");
                    foreach (ManagementObject obj in owin2.Get())
                    {
                        if (obj["Description"] != null)
                        {
                            DN = obj["Description"].ToString();
                            clean(ref DN);
                            if (DN == touchpad)
                            {
                                touchpadLn = obj["Description"].ToString();
                                clean(ref touchpadLn);
                                touchpadLv = obj["DriverVersion"].ToString();
                                break;
                            }
                            // The touchpad2 test also requires touchpadLn to be null, so if an
                            // earlier detection left touchpadLn set, only an exact touchpad match
                            // can update the fields here.
                            if (touchpad2 != null && touchpadLn == null && DN == touchpad2)
                            {
                                touchpadLn = obj["Description"].ToString();
                                clean(ref touchpadLn);
                                touchpadLv = obj["DriverVersion"].ToString();
                                break;
                            }
                        }
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1038);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Works in two stages. First one device-class key is scanned and each DriverDesc is
        /// matched against bt by a chain of rules; then, whenever btLv is still null, a version is
        /// read from the twentieth line of one of three fixed .inf files. The second stage sits
        /// outside the bt null check, so it runs even when bt is null. Every failure reports 1039.
        /// </summary>
        public void bt_detect()
        {
            try
            {
                if (bt != null)
                {
                    RegistryKey rsub = Registry.LocalMachine;
                    RegistryKey r = Registry.LocalMachine;
                    String path = null;
                    path = @"SYSTEM\ControlSet001\Control\Class\{E0CBF06C-CD8B-4647-BB8A-263B43F0F974}";
                    //開啟主機資料庫
                    rsub = Registry.LocalMachine.OpenSubKey(path, true);

                    // If the class key is absent, OpenSubKey returns null and this call throws,
                    // which also skips the .inf stage because it shares the same try.
                    foreach (String sub in rsub.GetSubKeyNames())
                    {
                        if (sub != "Properties")
                        {
                            r = Registry.LocalMachine.OpenSubKey(path + @"\" + sub, true); //開啟檔案

                            if (r.GetValue("DriverDesc") != null)
                            {
                                String tmp = r.GetValue("DriverDesc").ToString(); //取驅動名稱  
                                int length = tmp.Length;
                                // An empty DriverDesc makes this Substring throw and ends
                                // bt_detect through the 1039 catch, skipping the .inf stage as
                                // well.
                                if (tmp.Substring(length - 1, 1) == " ")
                                {
                                    tmp = tmp.Substring(0, length - 1);
                                    clean(ref tmp);
                                }

                                // The rules are tried in order for each entry, and each hit breaks
                                // out of the loop. They are: exact match; for names over 36
                                // characters, equal first 36 characters; for names of exactly 34
                                // characters when bt is longer, equal first 34; otherwise a fixed
                                // text inside the name; and, last, bt contained in the name.
                                if (tmp == bt)
                                {
                                    btLn = tmp;
                                    clean(ref btLn);
                                    btLv = r.GetValue("DriverVersion").ToString(); //取驅動版本
                                    break;
                                }
                                else if (tmp.Length > 36)
                                {
                                    // Only names longer than 36 characters reach this branch. A
                                    // 40-character driver name matches when its first 36 characters
                                    // equal bt's first 36; a bt shorter than that goes on to the
                                    // substring test below.
                                    if (bt.Length >= 36 && tmp.Substring(0, 36) == bt.Substring(0, 36))
                                    {
                                        btLn = tmp;
                                        clean(ref btLn);
                                        btLv = r.GetValue("DriverVersion").ToString(); //取驅動版本
                                        break;
                                    }
                                }
                                else if (tmp.Length == 34 && bt.Length > 34)
                                {
                                    if (tmp.Substring(0, 34) == bt.Substring(0, 34))
                                    {
                                        btLn = tmp;
                                        clean(ref btLn);
                                        btLv = r.GetValue("DriverVersion").ToString(); //取驅動版本
                                        break;
                                    }
                                }
                                else if(tmp.Contains("Bluetooth(R) 4.0"))
                                {
                                    btLn = tmp;
                                    clean(ref btLn);
                                    btLv = r.GetValue("DriverVersion").ToString(); //取驅動版本
                                    break;
                                }
                                // The containment test runs for every entry that is not taken
                                // above, but only while btLn is null, so a btLn left from an
                                // earlier call turns it off.
                                if (btLn == null && tmp.Contains(bt))
                                {
                                    btLn = tmp;
                                    clean(ref btLn);
                                    btLv = r.GetValue("DriverVersion").ToString(); //取驅動版本
                                    break;
                                }
                            }
                            r.Close();
                        }
                    }
                    // After a break the matched subkey is still open, so it is closed here. When
                    // the loop ends normally, r was already closed inside it.
                    r.Close();
                    rsub.Close();
                }
                //Intel驅動沒有完整版本
                if (btLv == null)
                {
                    // Three fixed .inf locations are tried in order: the CoexDrivers file; else,
                    // when the Drivers folder holds the plain file, its _WP8_RK variant if present
                    // and otherwise the plain file; else the _WP8_RK file on its own. Only one
                    // file is read.
                    if (File.Exists(@"C:\Program Files (x86)\Intel\Bluetooth\CoexDrivers\iBtFltCoexHs.inf"))
                    {
                        int line = 0;
                        StreamReader sr = new StreamReader(@"C:\Program Files (x86)\Intel\Bluetooth\CoexDrivers\iBtFltCoexHs.inf", System.Text.Encoding.Default); //定要用預設的編碼方式開啟 unicode檔

                        String context = sr.ReadLine();

                        while (context != null)
                        {
                            if (line == 19)
                            {
                                // Keeps that line from index 21 to its end. A 30-character line
                                // yields its last 9 characters, indices 21 to 29, and a line
                                // shorter than 21 characters throws into the 1039 catch.
                                btLv = context.Substring(21, context.Length - 21);
                                line = 0;
                                break;
                            }
                            context = sr.ReadLine();
                            line++;
                        }
                        sr.Close();
                    }
                    else if (File.Exists(@"C:\Program Files (x86)\Intel\Bluetooth\Drivers\iBtFltCoexHs.inf"))
                    {
                        if (File.Exists(@"C:\Program Files (x86)\Intel\Bluetooth\Drivers\iBtFltCoexHs_WP8_RK.inf"))
                        {
                            int line = 0;
                            // The _WP8_RK variant is preferred over the plain file in the same
                            // folder.
                            StreamReader sr = new StreamReader(@"C:\Program Files (x86)\Intel\Bluetooth\Drivers\iBtFltCoexHs_WP8_RK.inf", System.Text.Encoding.Default); //定要用預設的編碼方式開啟 unicode檔

                            String context = sr.ReadLine();

                            while (context != null)
                            {
                                if (line == 19)
                                {
                                    // Same slice as above, the twentieth line from index 21 to its
                                    // end.
                                    btLv = context.Substring(21, context.Length - 21);
                                    line = 0;
                                    break;
                                }
                                context = sr.ReadLine();
                                line++;
                            }
                            sr.Close();
                        }
                        else
                        {
                            int line = 0;
                            StreamReader sr = new StreamReader(@"C:\Program Files (x86)\Intel\Bluetooth\Drivers\iBtFltCoexHs.inf", System.Text.Encoding.Default); //定要用預設的編碼方式開啟 unicode檔

                            String context = sr.ReadLine();

                            while (context != null)
                            {
                                if (line == 19)
                                {
                                    // Same slice as above, read from the plain file because no
                                    // _WP8_RK variant exists.
                                    btLv = context.Substring(21, context.Length - 21);
                                    line = 0;
                                    break;
                                }
                                context = sr.ReadLine();
                                line++;
                            }
                            sr.Close();
                        }
                    }
                    else if (File.Exists(@"C:\Program Files (x86)\Intel\Bluetooth\Drivers\iBtFltCoexHs_WP8_RK.inf"))
                    {
                        int line = 0;
                        StreamReader sr = new StreamReader(@"C:\Program Files (x86)\Intel\Bluetooth\Drivers\iBtFltCoexHs_WP8_RK.inf", System.Text.Encoding.Default); //定要用預設的編碼方式開啟 unicode檔

                        String context = sr.ReadLine();

                        while (context != null)
                        {
                            if (line == 19)
                            {
                                // Same slice as above, used when only the _WP8_RK file is present.
                                btLv = context.Substring(21, context.Length - 21);
                                line = 0;
                                break;
                            }
                            context = sr.ReadLine();
                            line++;
                        }
                        sr.Close();
                    }
                }
            }
            catch
            {
                UIntPtr lParam = new UIntPtr(1039);
                SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
            }
        }
        
        /// <summary>
        /// Reads the name and version from the version resource of a fixed executable when that
        /// file exists; otherwise osdLn and osdLv are left untouched. Failures report 1040.
        /// </summary>
        public void osd_detect()
        {
            if (osd != null)
            {
                try
                {
                    if (File.Exists(@"C:\Program Files\SELTEVIA\SmartManagerV3\GBSMV2.exe"))
                    {
                        // ProductName is cut to the 16 characters starting at index 6, so it must
                        // be at least 22 characters long or Substring throws into the catch. A
                        // null ProductName throws the same way.
                        osdLn = FileVersionInfo.GetVersionInfo(@"C:\Program Files\SELTEVIA\SmartManagerV3\GBSMV2.exe").ProductName.Substring(6, 16);
                        clean(ref osdLn);
                        osdLv = FileVersionInfo.GetVersionInfo(@"C:\Program Files\SELTEVIA\SmartManagerV3\GBSMV2.exe").ProductVersion.Substring(2, 5);
                    }

                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1040);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Same pattern as osd_detect on another fixed executable: the whole ProductName, cleaned,
        /// and 5 characters of ProductVersion from index 2. Failures report 1041.
        /// </summary>
        public void itself_detect()
        {
            if (itself != null)
            {
                try
                {
                    if (File.Exists(@"C:\Program Files\Drivers Update\Drivers Update.exe"))
                    {
                        {
                            itselfLn = FileVersionInfo.GetVersionInfo(@"C:\Program Files\Drivers Update\Drivers Update.exe").ProductName;
                            clean(ref itselfLn);
                            // A ProductVersion shorter than 7 characters throws here, after
                            // itselfLn has been set.
                            itselfLv = FileVersionInfo.GetVersionInfo(@"C:\Program Files\Drivers Update\Drivers Update.exe").ProductVersion.Substring(2, 5);
                            
                        }
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1041);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Uses the presence of an executable only as a gate, and takes the name and version from
        /// its uninstall entry in the 32-bit registry view. Failures, including a missing entry,
        /// report 1042.
        /// </summary>
        public void Pswitch_detect()
        {
            if (Pswitch != null)
            {
                try
                {
                    if (File.Exists(@"C:\Program Files\Power Switch\Power Switch.exe"))
                    {
                        string path = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\Power Switch";
                        // OpenSubKey returns null when the uninstall entry is absent even though
                        // the executable exists, and the GetValue call below then throws into the
                        // catch.
                        RegistryKey r = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(path, true);
                        // The (string) cast throws if DisplayName is stored with a non-string
                        // type. A missing value gives null, and the Substring below then throws.
                        PswitchLn = (string)r.GetValue("DisplayName");
                        // Keeps the first 12 characters, so a DisplayName shorter than 12
                        // characters throws.
                        PswitchLn = PswitchLn.Substring(0, 12);
                        clean(ref PswitchLn);
                        PswitchLv = (string)r.GetValue("DisplayVersion");
                        // Drops the first character and keeps the next five: "v2.1.03" gives
                        // "2.1.0". A version shorter than 6 characters throws, after PswitchLn has
                        // been set.
                        PswitchLv = PswitchLv.Substring(1, 5);
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1042);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }

        /// <summary>
        /// Same shape as Pswitch_detect, but it opens the uninstall entry through an explicit
        /// Wow6432Node path in the default registry view instead of OpenBaseKey with Registry32. It
        /// keeps the first 8 characters of DisplayName and the whole DisplayVersion, and failures
        /// report 1043.
        /// </summary>
        public void marco_detect()
        {
            if (marco != null)
            {
                try
                {
                    if (File.Exists(@"C:\Program Files (x86)\MacroHub\MacroHub.exe"))
                    {
                        string path = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\MacroHub";
                        // A missing entry makes OpenSubKey return null, and the GetValue call
                        // below then throws into the catch.
                        RegistryKey r = Registry.LocalMachine.OpenSubKey(path, true);
                        marcoLn = (string)r.GetValue("DisplayName");
                        // A DisplayName shorter than 8 characters makes Substring throw, leaving
                        // marcoLn with the full, uncut name.
                        marcoLn = marcoLn.Substring(0, 8);
                        clean(ref marcoLn);
                        // DisplayVersion is stored as read, with no trimming or slicing, and
                        // becomes null when the value is absent.
                        marcoLv = (string)r.GetValue("DisplayVersion");
                    }
                }
                catch
                {
                    UIntPtr lParam = new UIntPtr(1043);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, lParam, IntPtr.Zero);
                }
            }
        }
    }
}
