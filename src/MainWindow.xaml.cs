/*
 * Gathers this machine's model, OS version and architecture, display DPI and RAID presence, then
 * downloads a model index and a per-model driver list into a temp folder beside the executable.
 * f1_Loaded fixes the order of steps. The online path refreshes the temp files and runs the
 * comparison steps; any exception there falls back to the XML already in the temp folder, with
 * u_check set to "off". Steps pass results through shared fields rather than return values: dpi,
 * modellabel, OSbit and loadXML are set early and read later. A failure in fromXML or detect on
 * the online path broadcasts a registered window message and ends the process.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Xml;
using System.Net;
using System.Management;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Media.Animation;

namespace test1
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Folder of the running executable plus "\temp\"; the trailing backslash lets later code
        /// append bare file names such as "driver.xml".
        /// </summary>
        string goal = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\temp\\";
        Queue function_check = new Queue();  //檢查BIOS, System, Power Switch, USB Backup
        ArrayList chipset_group = new ArrayList();
        ArrayList vga_group = new ArrayList();
        ArrayList audio_group = new ArrayList();
        ArrayList communication_group = new ArrayList();  //檢查LAN,WIFI,BT,Touchpad
        ArrayList device_group = new ArrayList();  //檢查USB3.0, OSD
        ArrayList osd_group = new ArrayList();
        ArrayList other_group = new ArrayList();  //檢查Card Reader, Power Switch, USB Backup
        ArrayList bios_group = new ArrayList();
        /// <summary>
        /// The Tick handlers of both timers are attached in the constructor, but nothing here
        /// starts either timer.
        /// </summary>
        DispatcherTimer checkin = new DispatcherTimer();  //確保上傳的XML檔存在
        DispatcherTimer op = new DispatcherTimer();  //背景及場景位移
        /// <summary>
        /// Evaluated once, when the window object is built, by looking up a top-level window whose
        /// title is "GMSG".
        /// </summary>
        IntPtr nprt = FindWindow(null, "GMSG");  //找是否有Notification正在執行
        /// <summary>
        /// 0xffff is HWND_BROADCAST, so SendMessage delivers to every top-level window.
        /// </summary>
        IntPtr HWND_BROADCAST = new IntPtr(0xffff);  //全域秀出他
        /// <summary>
        /// RegisterWindowMessage returns the same id in every process that registers the same
        /// string, which lets a listening process recognize the broadcasts sent from f1_Loaded.
        /// </summary>
        uint MSG_SHOW = RegisterWindowMessage("pintobar");  //Hide: pintohide, Show: pintobar


        [DllImport("User32.dll", EntryPoint = "FindWindow")]
        static extern IntPtr FindWindow(String lpClassName, String lpWindowName);
        [DllImport("User32.dll", EntryPoint = "SendMessage")]
        static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);
        [DllImport("User32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint RegisterWindowMessage(string lpString);
        [DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
        static extern int GetDeviceCaps(IntPtr hdc, int Index);
        [DllImport("user32.dll", EntryPoint = "GetDC")]
        static extern IntPtr GetDC(IntPtr Hwnd);
        [DllImport("user32.dll", EntryPoint = "ReleaseDC")]
        static extern int ReleaseDC(IntPtr Hwnd, IntPtr hdc);

        /// <summary>
        /// Standard GetDeviceCaps indexes for logical pixels per inch; only the horizontal one is
        /// queried.
        /// </summary>
        const int LOGPIXELSX = 88;
        const int LOGPIXELSY = 90;

        public string dpi;

        Point pt;
        string Manufacturer, loadXML, OSbit;

        string chipset, vga, nvga, audio, lan, wifi, bt, Creader, Creader2, usb30, touchpad, touchpad2, osd, intelrs, intelrs2, intelme, itself, bios, bios2, Pswitch, usb_backup, marco, ec;
        string chipset_d, vga_d, nvga_d, audio_d, lan_d, wifi_d, bt_d, Creader_d, Creader2_d, usb30_d, touchpad_d, touchpad2_d, osd_d, intelrs_d, intelrs2_d, intelme_d, itself_d, bios_d, bios2_d, Pswitch_d, usb_backup_d, marco_d, ec_d;
        string chipsetLink, vgaLink, nvgaLink, audioLink, lanLink, wifiLink, btLink, CreaderLink, usb30Link, touchpadLink, osdLink, intelrsLink, intelmeLink, itselfLink, biosLink, PswitchLink, usb_backupLink, marcoLink;
        string chipsetLink_d, vgaLink_d, nvgaLink_d, audioLink_d, lanLink_d, wifiLink_d, btLink_d, CreaderLink_d, usb30Link_d, touchpadLink_d, osdLink_d, intelrsLink_d, intelmeLink_d, itselfLink_d, biosLink_d, PswitchLink_d, usb_backupLink_d, marcoLink_d;
        string chipsetLn, vgaLn, nvgaLn, audioLn, lanLn, wifiLn, btLn, CreaderLn, usb30Ln, touchpadLn, osdLn, intelrsLn, intelmeLn, itselfLn, biosLn, PswitchLn, usb_backupLn, marcoLn, ecLn;
        string chipsetLv, intelrsLv, intelmeLv, vgaLv, nvgaLv, audioLv, lanLv, wifiLv, btLv, usb30Lv, CreaderLv, touchpadLv, osdLv, itselfLv, biosLv, PswitchLv, usb_backupLv, marcoLv;
        bool chipsetTF, vgaTF, audioTF, lanTF, wifiTF, usb30TF, CreaderTF, osdTF, intelrsTF, btTF, intelmeTF, touchpadTF, nvgaTF, itselfTF, biosTF, PswitchTF, usb_backupTF, marcoTF, ec_TF;
        bool chipset_dTF, vga_dTF, audio_dTF, lan_dTF, wifi_dTF, usb30_dTF, Creader_dTF, osd_dTF, intelrs_dTF, bt_dTF, intelme_dTF, touchpad_dTF, nvga_dTF, itself_dTF, bios_dTF, Pswitch_dTF, usb_backup_dTF, marco_dTF, ec_dTF;

        public string final_link, saveName, savePath, check_rotate, click_name, compare_temp, biostemp, biostemp_d, clean_temp;
        public string resume;
        public string mei_path;
        public string usb30_path;
        public string change, u_check;
        int index;

        bool checking_status, check_link;
        bool raid_exist;

        /// <summary>
        /// dpicheck runs before InitializeComponent and initial_info runs after it: initial_info
        /// writes to labels that only exist once the XAML is loaded, and may call
        /// backgroundIMGchange, which reads dpi.
        /// </summary>
        public MainWindow()
        {
            dpicheck();
            InitializeComponent();
            initial_info();
            checkin.Tick += new EventHandler(checkin_Tick);
            // TimeSpan(long) takes 100-nanosecond ticks, so 2000 is 0.2 ms and the op interval
            // below, 5000, is 0.5 ms.
            checkin.Interval = new TimeSpan(2000);
            op.Tick += new EventHandler(op_Tick);
            op.Interval = new TimeSpan(5000);
        }

        private void f1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Runs the probes, then either the online sequence or, when anything in the outer try
        /// throws, the offline sequence over previously saved XML.
        /// </summary>
        private void f1_Loaded(object sender, RoutedEventArgs e)
        {
            // Registers the startup entries and records RAID presence before any network access,
            // so both happen even when the download fails.
            key_check();
            raid_detect();


            //------------------------------------XML------------------------------------------------------/
            try
            {
                WebClient wc = new WebClient();
                // Acts as a connectivity probe: if this download throws, control jumps straight to
                // the offline branch below.
                wc.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", (goal + "alive.xml"));

                // Must come before trans, because delete_process keys off an existing driver.xml
                // that trans is about to recreate.
                delete_process();
                trans();
                modelchooce();
                downloadXML();
                try
                {
                    // An exception here, or from detect below, exits the process from the inner
                    // catch, so the outer offline branch never runs for it.
                    fromXML();
                }
                catch
                {
                    //notification
                    UIntPtr PRO_COMDLG = new UIntPtr(1002);
                    // Broadcasts the registered message with a numeric code in wParam, then
                    // terminates without returning to WPF.
                    SendMessage(HWND_BROADCAST, MSG_SHOW, PRO_COMDLG, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }
                try
                {
                    detect();
                }
                catch
                {
                    //notification
                    UIntPtr PRO_PURCHASE = new UIntPtr(1003);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, PRO_PURCHASE, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }
                compare_new();
                compare_default();
                que_add();
                item_count();
                getstatus();
                piclocation();
                otherlocation();

            }
            catch
            {
                // Reached on any failure up to and including downloadXML, for example a null
                // loadXML when no entry in the model index matches this model.
                u_check = "off";
                fromXML();
                detect();
                que_add();
                // Queued after que_add, so the "bios" entry sits behind whatever que_add added.
                function_check.Enqueue("bios");
                item_count();
                getstatus();
                piclocation();
                otherlocation();
            }

            this.Topmost = false;

        }

        /// <summary>
        /// Reads the primary display's horizontal DPI through a screen device context, which is
        /// released straight away.
        /// </summary>
        private void dpicheck()
        {
            IntPtr hdc = GetDC(IntPtr.Zero);
            dpi = GetDeviceCaps(hdc, LOGPIXELSX).ToString();
            ReleaseDC(IntPtr.Zero, hdc);
            // 192 DPI (200% scaling) is stored as "240", so backgroundIMGchange applies the same
            // compact layout to both densities.
            if (dpi == "192")
            {
                dpi = "240";
            }
        }

        /// <summary>
        /// Uses the 32-bit registry view of HKLM RunOnce. It writes entries only when the value
        /// checked here is missing. Windows removes RunOnce entries after running them at the next
        /// logon, so later launches add them back.
        /// </summary>
        public void key_check()
        {
            RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\RunOnce");
            object o = rk.GetValue("SmartUpdate");
            if (o == null)
            {
                RegistryKey rk2 = Registry.LocalMachine;
                rk2 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey(@"SoftWare\Microsoft\Windows\CurrentVersion\RunOnce", true);
                rk2.SetValue("SmartUpdate", @"C:\Program Files\Drivers Update\urgent.exe");
                if (File.Exists(@"C:\Program Files\Power Switch\startup.exe"))
                {
                    // Added only if the matching startup program exists on disk, and only in the
                    // same pass as the first entry.
                    rk2.SetValue("Power Switch", @"C:\Program Files\Power Switch\run.bat");
                }
                rk2.Close();
            }
        }

        /// <summary>
        /// Fills the model, architecture and OS labels from WMI and the registry, and builds OSbit
        /// as an architecture code plus an OS suffix.
        /// </summary>
        public void initial_info()
        {

            ManagementObjectSearcher computerSystem = new ManagementObjectSearcher("SELECT * FROM win32_computersystem");
            foreach (ManagementObject os in computerSystem.Get())
            {

                Manufacturer = os["Manufacturer"].ToString();
                bitlabel.Content = os["SystemType"].ToString();
                modellabel.Content = os["Model"].ToString();
                // Variants collapse to a base model name, with the revision in Tag; for example,
                // "X7V2" shows as "X7" with Tag "r", so modelchooce later looks up the "X7" entry.
                if (modellabel.Content.ToString() == "X7")
                {
                    modellabel.Content = "X7";
                    modellabel.Tag = "nr";
                }
                else if (modellabel.Content.ToString() == "X7V2")
                {
                    modellabel.Content = "X7";
                    modellabel.Tag = "r";
                }
                else if (modellabel.Content.ToString() == "X7V3")
                {
                    modellabel.Content = "X7";
                    modellabel.Tag = "r3";
                }
                else if (modellabel.Content.ToString() == "X3")
                {
                    modellabel.Content = "X3";
                    modellabel.Tag = "nr";
                    backgroundIMGchange();
                }
                else if (modellabel.Content.ToString() == "X3V3")
                {
                    modellabel.Content = "X3";
                    modellabel.Tag = "r3";
                    backgroundIMGchange();
                }
                //OS architecture
                if (bitlabel.Content.ToString() == "X86-based PC")
                {
                    // Only these two exact SystemType strings are mapped; any other leaves OSbit
                    // null and the raw text on the label.
                    OSbit = "x86";
                    bitlabel.Content = "32 Bit";
                }
                else if (bitlabel.Content.ToString() == "x64-based PC")
                {
                    OSbit = "x64";
                    bitlabel.Content = "64 Bit";
                }
            }


            //Windows Version
            string osKey = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion";
            RegistryKey osrk = Registry.LocalMachine.OpenSubKey(osKey, true);
            oslabel.Content = (string)osrk.GetValue("CurrentVersion");
            osrk.Close();
            // Example: version "6.3" on a 64-bit machine turns OSbit "x64" into "x64wb". Version
            // "6.2" adds no suffix, so OSbit stays "x64".
            if (oslabel.Content.ToString() == "6.1")
            {
                oslabel.Content = "Windows 7";
                if (OSbit == "x64")
                {
                    OSbit = "x64w7";
                }
                else if (OSbit == "x86")
                {
                    OSbit = "x86w7";
                }
            }
            else if (oslabel.Content.ToString() == "6.2")
            {
                oslabel.Content = "Windows 8";
            }
            else if (oslabel.Content.ToString() == "6.3")
            {
                oslabel.Content = "Windows 8.1";
                if (OSbit == "x64")
                {
                    OSbit = "x64wb";
                }
                else if (OSbit == "x86")
                {
                    OSbit = "x86wb";
                }
            }
        }

        /// <summary>
        /// Only called for the X3 models. A 240 DPI display gets a layout scaled to 70% width; any
        /// other DPI gets a taller window (670+145 = 815) with a different background and relocated
        /// OS labels.
        /// </summary>
        public void backgroundIMGchange()
        {
            if (dpi != "240")  //for X3
            {
                ImageBrush secondbg = new ImageBrush(new BitmapImage(new Uri(BaseUriHelper.GetBaseUri(this), "IMG/bg02.png")));
                this.Background = secondbg;
                this.Height = 670+145;
                oslabel.Margin = new Thickness(38, 764, 0, 0);
                bitlabel.Margin = new Thickness(151, 769, 0, 0);
            }
            else if (dpi == "240")
            {
                // Width is scaled relative to its current value, so the result depends on the size
                // set in XAML.
                this.Width *= 0.7;
                this.Height = 400+170.5;

                this.btn_close.Height -= 1;
                this.btn_close.Width -= 1;
                this.btn_close.Margin = new Thickness(616, 2, 0, 0);
                this.modellabel.FontSize = 15;
                this.modellabel.Margin = new Thickness(25, 45, 0, 0);

                this.line1.Width *= 0.7;
                this.line2.Width *= 0.7;
                this.line3.Width *= 0.7;
                this.line4.Width *= 0.7;
                this.line5.Width *= 0.7;
            }
        }

        /// <summary>
        /// Stops at the first SCSI controller whose Caption contains "RAID"; with no controllers at
        /// all, raid_exist keeps its default of false.
        /// </summary>
        public void raid_detect()
        {
            ManagementObjectSearcher scsiController = new ManagementObjectSearcher("SELECT * FROM Win32_SCSIController");
            foreach (ManagementObject controller in scsiController.Get())
            {
                if (controller["Caption"].ToString().Contains("RAID") == true)
                {
                    raid_exist = true;
                    break;
                }
                else raid_exist = false;
            }

        }
        /// <summary>
        /// Only when a driver.xml from an earlier run is present, it deletes every .exe file
        /// directly in the temp folder.
        /// </summary>
        public void delete_process()
        {
            if (File.Exists(goal + "driver.xml"))  //clean history
            {
                string[] o1 = System.IO.Directory.GetFiles(goal, "*.exe");
                if (o1.Length > 0)
                {
                    foreach (string file in o1)
                    {
                        File.Delete(file.ToString());
                    }
                }
            }
        }
        /// <summary>
        /// Overwrites driver.xml with an indented document whose link and path elements hold the
        /// literal text "null".
        /// </summary>
        public void trans()
        {
            XmlTextWriter xtw = new XmlTextWriter(goal + "driver.xml", null);
            xtw.Formatting = Formatting.Indented;
            xtw.WriteStartDocument();
            xtw.WriteStartElement("driver");
            xtw.WriteElementString("downloadLINK", "null");  //link
            xtw.WriteElementString("savePath", "null");  //path
            xtw.WriteEndElement();
            xtw.WriteEndDocument();
            xtw.Flush();
            xtw.Close();
        }
        /// <summary>
        /// Downloads the model index and keeps the inner text of the child of root &lt;model&gt;
        /// whose element name equals the displayed model. If several match, the last one wins; if
        /// none match, loadXML stays null.
        /// </summary>
        public void modelchooce()
        {
            WebClient wc = new WebClient();
            wc.DownloadFile("https://driverupdate.beldania.com/record/seltevia.xml", (goal + "Seltevia.xml"));  //load Seltevia.xml


            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the downloaded file are
            // not fetched.
            doc.XmlResolver = null;
            doc.Load(goal + "Seltevia.xml");
            XmlNode Node = doc.SelectSingleNode("model");
            XmlNodeList nodeList = Node.ChildNodes;
            foreach (XmlNode reader in nodeList)
            {
                if (reader.Name == modellabel.Content.ToString())
                {
                    loadXML = reader.InnerText;
                }
            }
        }

        /// <summary>
        /// Saves the per-model list under the displayed model name, so "X7", "X7V2" and "X7V3" all
        /// write "X7.xml".
        /// </summary>
        public void downloadXML()
        {
            WebClient wc = new WebClient();
            wc.DownloadFile(loadXML, (goal + modellabel.Content.ToString() + ".xml"));
        }

    }
}
