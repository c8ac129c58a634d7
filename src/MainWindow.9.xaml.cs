/*
 * Runs the download-and-install cycle behind a window of paired buttons, one pair per driver part,
 * plus the fade-in and the close button. Each button handler first fetches alive.xml, records its
 * part in resume and its link in final_link, then calls click_function. click_function writes that
 * link and the save path into driver.xml, hides and disables the window, and waits on a modal
 * Window1. It then either starts the saved file or broadcasts a message. Handlers that start
 * checkin let checkin_Tick wait for the launched program to run and exit, then rebuild the lists
 * through initialization and the detection calls, and start op. op_Tick brings Opacity back to 1,
 * and every button acts only at that value.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Net;
using System.Management;
using System.Xml;
using System.Diagnostics;

namespace test1
{
    public partial class MainWindow : Window
    {


        /// <summary>
        /// Used by every download button. The caller must set final_link first, and click_name for
        /// the parts that take the broadcast path. It returns only after Window1 has closed, so the
        /// caller's next steps, such as checkin.Start, run after the dialog.
        /// </summary>
        public void click_function()
        {
            // The whole window stays disabled from here until op_Tick re-enables it. On the paths
            // that end the process instead, it is never re-enabled.
            IsEnabled = false;//啟動下載時，視窗不可被動作
            // The file name is whatever follows the last '/'. For example, a link ending
            // "/files/setup.exe" gives saveName "setup.exe" and savePath goal + "setup.exe". With
            // no '/' at all, index is -1 and Substring(0) keeps the whole link as the name.
            index = final_link.LastIndexOf("/");

            saveName = final_link.Substring(index + 1);
            // goal is joined without adding a separator, so it must already end with one.
            savePath = goal + saveName;

            // driver.xml must already exist under goal with a root element named driver. A missing
            // file makes Load throw. A missing root leaves driver null, so ChildNodes throws. Both
            // land in the calling handler's catch, which ends the process.
            XmlDocument w = new XmlDocument();
            // With a null resolver, external resources the document refers to, such as a DTD, are
            // not fetched during Load.
            w.XmlResolver = null;
            w.Load(goal + "driver.xml");
            XmlNode driver = w.SelectSingleNode("driver");
            XmlNodeList nodeList = driver.ChildNodes;

            // Only direct children of the root are visited. Every child named downloadLINK or
            // savePath is overwritten; other children are written back unchanged. If neither child
            // exists, the file is saved without the new values.
            foreach (XmlNode k in nodeList)
            {
                if (k.Name == "downloadLINK") { k.InnerText = final_link; }
                if (k.Name == "savePath") { k.InnerText = savePath; }
            }//foreach

            // The updated values are on disk before Window1 is created below.
            w.Save(goal + "driver.xml");//儲存檔案
        
            // Opacity 0 also makes every button handler and the close button ignore clicks,
            // because they act only when Opacity equals exactly 1.
            Opacity = 0;

            // ShowDialog blocks this handler until Window1 closes. The saved file is only started,
            // or the message only sent, after that.
            Window1 g = new Window1();
            g.ShowDialog();

            // For these five click_name values the saved file is not started here; a message
            // carrying code 2012 is broadcast instead. Any other value, including null, reaches
            // Process.Start on savePath, which throws if the file is missing or cannot be run.
            if (click_name == "intelrs" || click_name == "bios" || click_name == "Pswitch" || click_name == "intelme" || click_name == "vga")
            {
                UIntPtr W_Parameter = new UIntPtr(2012);
                SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
            }//if

            else { Process.Start(savePath); }//else

        }//click_function()


        /// <summary>
        /// Polled by checkin after a download, in two phases: first it waits for a process named
        /// after the saved file to appear, then for it to disappear, and only then refreshes the
        /// window. The process name is saveName minus its last four characters, so "setup.exe"
        /// gives "setup". A saveName shorter than four characters makes Substring throw.
        /// </summary>
        private void checkin_Tick(object sender, EventArgs e)
        {
            Process[] x = Process.GetProcessesByName(saveName.Substring(0, saveName.Length - 4));
            // checking_status latches true once any matching process is seen. This keeps the exit
            // test below from firing before the program has even started.
            if (x.Length != 0)
            {
                checking_status = true;
            }



            // If no matching process ever appears, checking_status stays false and the timer keeps
            // polling on every tick.
            if (checking_status == true && x.Length == 0)
            {
                // Stopping the timer first means this refresh runs once per finished program, not
                // on each later tick.
                checkin.Stop();//停止檢查執行檔狀態
                delete_process();

               
                // Only the Pswitch part sends this second broadcast, with code 1223, once its
                // program has exited. Its first broadcast, 2012, was sent in click_function.
                if (click_name=="Pswitch")
                {
                    
                    UIntPtr W_Parameter = new UIntPtr(1223);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                }


                // The call order is fixed. initialization runs first, then fromXML and detect,
                // then compare_new and compare_default, and finally que_add, item_count and
                // getstatus. initialization also reads resume and click_name, which are still set
                // from the button that started this download.
                initialization();

                fromXML();//在xml檔中讀取各預設值
                detect();//驅動偵測

                compare_new();//比較是否有需新增的驅動
                compare_default();//預設值比較        

                que_add();//加入列表
                item_count();
                getstatus();


                // checking_status is reset so the next download begins a fresh two-phase wait. op
                // then fades the window in and re-enables it.
                check_link = true;
                checking_status = false;
                op.Start();



            }

        }//checkin_Tick

        /// <summary>
        /// Clears what the refresh after an update fills again: the queue and the groups, which
        /// que_add and item_count only append to, the installed name and version of the part
        /// named by resume, so that its re-check reads them afresh, and click_name.
        /// </summary>
        public void initialization()
        {
            // The queue and the nine groups are cleared unconditionally, whichever part was
            // updated.
            function_check.Clear();
            chipset_group.Clear();
            vga_group.Clear();
            audio_group.Clear();
            communication_group.Clear();
            device_group.Clear();
            osd_group.Clear();
            other_group.Clear();
            bios_group.Clear();

            // Only the part named by resume is cleared. Values such as "bios" or "itself" match no
            // branch here, so only the lists above are emptied for them.
            if (resume == "chipset") { chipsetLn = null; chipsetLv = null; }
            else if (resume == "intelrs") { intelrsLn = null; intelrsLv = null; }
            else if (resume == "intelme") { intelmeLn = null; intelmeLv = null; }
            else if (resume == "vga") { vgaLn = null; vgaLv = null; }
            else if (resume == "nvga") { nvgaLn = null; nvgaLv = null; }
            else if (resume == "audio") { audioLn = null; audioLv = null; }
            else if (resume == "lan") { lanLn = null; lanLv = null; }
            else if (resume == "wifi") { wifiLn = null; wifiLv = null; }
            else if (resume == "bt") { btLn = null; btLv = null; }
            else if (resume == "usb30") { usb30Ln = null; usb30Lv = null; }
            else if (resume == "cardreader") { CreaderLn = null; CreaderLv = null; }
            else if (resume == "touchpad") { touchpadLn = null; touchpadLv = null; }
            else if (resume == "osd") { osdLn = null; osdLv = null; }
            else if (resume == "Pswitch") { PswitchLn = null; PswitchLv = null; }
            else if (resume == "usb_backup") { usb_backupLn = null; usb_backupLv = null; }
            else if (resume == "marco") { marcoLn = null; marcoLv = null; }

            // Only some buttons assign click_name, so it is cleared here. Otherwise a later button
            // that leaves it unset would take the broadcast path in click_function instead of
            // starting its file.
            click_name = null;
        }//initialization()

        /// <summary>
        /// Fade-in driven by op after a refresh. Each tick sleeps 50 ms on the thread that owns the
        /// window, pausing the interface, then adds 0.1, so starting from 0 it takes about eleven
        /// ticks. The stop test compares the invariant-culture text of Opacity with "1.1". Once
        /// that matches, Opacity is set back to exactly 1, the value every click handler requires,
        /// and the window is enabled.
        /// </summary>
        private void op_Tick(object sender, EventArgs e)
        {
            if (Opacity.ToString(CultureInfo.InvariantCulture) == "1.1")
            {
                IsEnabled = true;//可正常操作
                Opacity = 1;
                
                op.Stop();
            }//if
            else
            {
                // While Opacity is at or below 1.1 each tick raises it by 0.1. Above that, a tick
                // changes nothing.
                if (Opacity <= 1.1)
                {
                    Thread.Sleep(50);
                    Opacity += 0.1;
                }//if
            }//else
        }//op_Tick


        /*************** close button************************/

        private void btn_close_Click(object sender, RoutedEventArgs e)
        {
            // Ignored while the window is faded out or fading in. Otherwise delete_process runs,
            // the working files are removed from goal, and the process ends.
            if (Opacity == 1)
            {

                delete_process();

                // Each file is deleted only if present, so a missing file does not throw.
                if (File.Exists(goal + "driver.xml") == true) { File.Delete(goal + "driver.xml"); }

                // The per-model file is named from the text of modellabel, so "X1" would remove
                // goal + "X1.xml". The label's Content must be non-null here.
                if (File.Exists(goal + modellabel.Content.ToString() + ".xml") == true) { File.Delete(goal + modellabel.Content.ToString() + ".xml"); }
                if (File.Exists(goal + "Seltevia.xml") == true) { File.Delete(goal + "Seltevia.xml"); }

                if (File.Exists(goal + "alive.xml") == true) { File.Delete(goal + "alive.xml"); }


                // Environment.Exit ends the process at once with the current ExitCode; no code
                // after it in this handler runs.
                Environment.Exit(Environment.ExitCode);

            }//if

        }

        /*********************************************************************/

        private void btn_chipset1_Click(object sender, RoutedEventArgs e)//Onboard chipset updates for Intel Celeron/Pentium dual
        {
            // The pattern shared by all download buttons: act only at Opacity 1, fetch alive.xml
            // into goal, then set resume and final_link (and for some parts click_name) and call
            // click_function. Since the fetch comes first, a failed download ends the run in the
            // catch before any state changes.
            if (Opacity == 1)
            {
                try
                {
                    
                    // DownloadFile blocks until alive.xml is written and throws on a network or
                    // HTTP failure, which sends control to the catch below.
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    // The button stays disabled only while click_function is blocked in the
                    // dialog. It is enabled again right after checkin.Start returns, while the
                    // window itself stays disabled until op_Tick.
                    btn_chipset1.IsEnabled = false;
                    // resume tells initialization which part's stored name and version to clear
                    // once the program has finished.
                    resume = "chipset";
                    // The first button of each pair takes the link field ending in _d; the second
                    // takes the plain one.
                    final_link = chipsetLink_d;
                    click_function();//點下後進行各驅動檔的下載

                 
                    // checkin.Start returns at once. The refresh happens later, in checkin_Tick,
                    // after the started program has run and exited.
                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_chipset1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    // Any exception, from the alive.xml fetch through click_function, clears
                    // resume, broadcasts code 1006 and ends the process, so the window is never
                    // left half disabled.
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)


        }

        /// <summary>
        /// Same flow as btn_chipset1_Click, differing only in the button toggled and in taking
        /// chipsetLink. click_name is not set, so click_function starts the saved file.
        /// </summary>
        private void btn_chipset2_Click(object sender, RoutedEventArgs e)//Onboard chipset updates for Intel core CPU
        {
            if (Opacity == 1)
            {
                try
                {                  
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_chipset2.IsEnabled = false;
                    resume = "chipset";
                    final_link = chipsetLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_chipset2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)

        }

        /// <summary>
        /// click_name "intelrs" makes click_function broadcast code 2012 instead of starting the
        /// saved file. checkin still waits for a process named after that file, so the refresh
        /// follows only once such a process has come and gone.
        /// </summary>
        private void btn_intelrs1_Click(object sender, RoutedEventArgs e)//Onboard Intel RST driver for Intel Celeron/Pentium dual
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_intelrs1.IsEnabled = false;
                    resume = "intelrs";
                    final_link = intelrsLink_d;
                    // click_name is set before click_function because that method reads it after
                    // the dialog closes to choose between broadcast and Process.Start.
                    click_name = "intelrs";
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_intelrs1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)

        }

        /// <summary>
        /// Counterpart of btn_intelrs1_Click that takes intelrsLink. resume "intelrs" later clears
        /// intelrsLn and intelrsLv.
        /// </summary>
        private void btn_intelrs2_Click(object sender, RoutedEventArgs e)//Onboard Intel RST driver for Intel core CPU
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_intelrs2.IsEnabled = false;
                    resume = "intelrs";
                    final_link = intelrsLink;
                    click_name = "intelrs";
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_intelrs2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)

        }

        /// <summary>
        /// Like the intelrs buttons: click_name "intelme" routes click_function to the 2012
        /// broadcast, and checkin then waits on the saved file's process name.
        /// </summary>
        private void btn_intelme1_Click(object sender, RoutedEventArgs e)//Onboard Intel ME driver for Intel Celeron/Pentium dual
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_intelme1.IsEnabled = false;
                    resume = "intelme";
                    final_link = intelmeLink_d;
                    click_name = "intelme";
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_intelme1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Second button of the pair, taking intelmeLink. Everything else matches
        /// btn_intelme1_Click.
        /// </summary>
        private void btn_intelme2_Click(object sender, RoutedEventArgs e)//Onboard Intel ME for Intel core CPU
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_intelme2.IsEnabled = false;
                    resume = "intelme";
                    final_link = intelmeLink;
                    click_name = "intelme";
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_intelme2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// click_name "vga" takes the broadcast path in click_function. This handler then ends the
        /// process instead of re-enabling its button, so no refresh or fade-in follows.
        /// </summary>
        private void btn_vga1_Click(object sender, RoutedEventArgs e)//Onboard Intel VGA Graphic Drivers for Intel Celeron/Pentium dual
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_vga1.IsEnabled = false;
                    resume = "vga";
                    final_link = vgaLink_d;
                    // This assignment carries the existing download comment, but the download
                    // itself happens in click_function on the next line.
                    click_name = "vga";//點下後進行各驅動檔的下載
                    click_function();
                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    // The process ends right after checkin.Start returns, so checkin_Tick does not
                    // run for this part.
                    Environment.Exit(Environment.ExitCode);

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Same as btn_vga1_Click with vgaLink: broadcast 2012, then process exit.
        /// </summary>
        private void btn_vga2_Click(object sender, RoutedEventArgs e)//Onboard Intel VGA Graphic Drivers for Intel core CPU
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_vga2.IsEnabled = false;
                    resume = "vga";
                    final_link = vgaLink;
                    click_name = "vga";//點下後進行各驅動檔的下載
                    click_function();
                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    Environment.Exit(Environment.ExitCode);

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// No click_name is set, so the saved file is started directly. After it exits, resume
        /// "nvga" makes initialization clear nvgaLn and nvgaLv before detection runs again.
        /// </summary>
        private void btn_nvga1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_nvga1.IsEnabled = false;
                    resume = "nvga";
                    final_link = nvgaLink_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_nvga1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_nvga1_Click taking nvgaLink.
        /// </summary>
        private void btn_nvga2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_nvga2.IsEnabled = false;
                    resume = "nvga";
                    final_link = nvgaLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_nvga2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Plain start path: the saved file is started, and after its process exits, resume "audio"
        /// clears audioLn and audioLv for the re-check.
        /// </summary>
        private void btn_audio1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_audio1.IsEnabled = false;
                    resume = "audio";
                    final_link = audioLink_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_audio1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_audio1_Click taking audioLink.
        /// </summary>
        private void btn_audio2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_audio2.IsEnabled = false;
                    resume = "audio";
                    final_link = audioLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_audio2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Plain start path for the lan part. The process checkin watches for is named after the
        /// last segment of lanLink_d without its last four characters.
        /// </summary>
        private void btn_lan1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_lan1.IsEnabled = false;
                    resume = "lan";
                    final_link = lanLink_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_lan1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_lan1_Click taking lanLink.
        /// </summary>
        private void btn_lan2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_lan2.IsEnabled = false;
                    resume = "lan";
                    final_link = lanLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_lan2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Plain start path. After the program exits, resume "wifi" clears wifiLn and wifiLv.
        /// </summary>
        private void btn_wifi1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_wifi1.IsEnabled = false;
                    resume = "wifi";
                    final_link = wifiLink_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_wifi1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_wifi1_Click taking wifiLink.
        /// </summary>
        private void btn_wifi2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_wifi2.IsEnabled = false;
                    resume = "wifi";
                    final_link = wifiLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_wifi2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Plain start path. After the program exits, resume "bt" clears btLn and btLv.
        /// </summary>
        private void btn_bt1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_bt1.IsEnabled = false;
                    resume = "bt";
                    final_link = btLink_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_bt1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_bt1_Click taking btLink.
        /// </summary>
        private void btn_bt2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_bt2.IsEnabled = false;
                    resume = "bt";
                    final_link = btLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_bt2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// resume here is "usb30", which initialization matches to usb30Ln and usb30Lv. Note the
        /// button is named usb301.
        /// </summary>
        private void btn_usb301_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_usb301.IsEnabled = false;
                    resume = "usb30";
                    final_link = usb30Link_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_usb301.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_usb301_Click taking usb30Link.
        /// </summary>
        private void btn_usb302_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_usb302.IsEnabled = false;
                    resume = "usb30";
                    final_link = usb30Link;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_usb302.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// resume "cardreader" maps in initialization to CreaderLn and CreaderLv, and the link
        /// field is CreaderLink_d. The button, resume and field names differ here.
        /// </summary>
        private void btn_cardreader1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_cardreader1.IsEnabled = false;
                    resume = "cardreader";
                    final_link = CreaderLink_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_cardreader1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_cardreader1_Click taking CreaderLink.
        /// </summary>
        private void btn_cardreader2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_cardreader2.IsEnabled = false;
                    resume = "cardreader";
                    final_link = CreaderLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_cardreader2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Plain start path. After the program exits, resume "touchpad" clears touchpadLn and
        /// touchpadLv.
        /// </summary>
        private void btn_touchpad1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_touchpad1.IsEnabled = false;
                    resume = "touchpad";
                    final_link = touchpadLink_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_touchpad1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_touchpad1_Click taking touchpadLink.
        /// </summary>
        private void btn_touchpad2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_touchpad2.IsEnabled = false;
                    resume = "touchpad";
                    final_link = touchpadLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_touchpad2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// click_name "bios" takes the 2012 broadcast in click_function. The handler then ends the
        /// process without starting checkin. resume "bios" has no branch in initialization.
        /// </summary>
        private void btn_bios1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_bios1.IsEnabled = false;
                    resume = "bios";
                    final_link = biosLink_d;
                    click_name = "bios";
                    click_function();//點下後進行各驅動檔的下載

                    // Reached only after Window1 has closed and the broadcast has been sent.
                    Environment.Exit(Environment.ExitCode);
                }//try

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)

        }

        /// <summary>
        /// Same as btn_bios1_Click with biosLink: broadcast after the dialog, then process exit.
        /// </summary>
        private void btn_bios2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_bios2.IsEnabled = false;
                    resume = "bios";
                    final_link = biosLink;
                    click_name = "bios";
                    click_function();//點下後進行各驅動檔的下載

                    Environment.Exit(Environment.ExitCode);
                }//try

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// click_name is not set, so the file from itselfLink_d is started by Process.Start, and
        /// then the process ends without checkin. resume "itself" matches no branch in
        /// initialization.
        /// </summary>
        private void btn_driversUpdate1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_driversUpdate1.IsEnabled = false;
                    resume = "itself";
                    final_link = itselfLink_d;
                    click_function();//點下後進行各驅動檔的下載
                    // Exit follows Process.Start directly, so the started program keeps running
                    // after this window's process has ended.
                    Environment.Exit(Environment.ExitCode);
                }//try

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_driversUpdate1_Click taking itselfLink: start the saved file, then
        /// exit.
        /// </summary>
        private void btn_driversUpdate2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_driversUpdate2.IsEnabled = false;
                    resume = "itself";
                    final_link = itselfLink;
                    click_function();//點下後進行各驅動檔的下載

                    Environment.Exit(Environment.ExitCode);
                }//try

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// click_name "Pswitch" broadcasts 2012 in click_function instead of starting the file.
        /// Once checkin sees the matching process exit, checkin_Tick broadcasts 1223 and refreshes.
        /// </summary>
        private void btn_powerSwitch1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity==1)
            {
                try
                {
                   
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_powerSwitch1.IsEnabled = false;
                    resume = "Pswitch";
                    final_link = PswitchLink_d;
                    click_name = "Pswitch";
                    click_function();//點下後進行各驅動檔的下載

                    // checkin must start after click_function, so the dialog has closed and
                    // saveName is set before the first tick reads it.
                    checkin.Start();  
                    btn_powerSwitch1.IsEnabled = true;
                }//try

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_powerSwitch1_Click taking PswitchLink. After the refresh, resume
        /// "Pswitch" clears PswitchLn and PswitchLv.
        /// </summary>
        private void btn_powerSwitch2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_powerSwitch2.IsEnabled = false;
                    resume = "Pswitch";
                    final_link = PswitchLink;
                    click_name = "Pswitch";
                    click_function();//點下後進行各驅動檔的下載

                    checkin.Start();
                    btn_powerSwitch2.IsEnabled = true;
                }//try

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// resume "usb_backup" selects usb_backupLn and usb_backupLv in initialization. click_name
        /// is not set, so the saved file is started.
        /// </summary>
        private void btn_usbBackup1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_usbBackup1.IsEnabled = false;
                    resume = "usb_backup";
                    final_link = usb_backupLink_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_usbBackup1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_usbBackup1_Click taking usb_backupLink.
        /// </summary>
        private void btn_usbBackup2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_usbBackup2.IsEnabled = false;
                    resume = "usb_backup";
                    final_link = usb_backupLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_usbBackup2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Plain start path. After the program exits, resume "osd" clears osdLn and osdLv.
        /// </summary>
        private void btn_osd1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_osd1.IsEnabled = false;
                    resume = "osd";
                    final_link = osdLink_d;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_osd1.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_osd1_Click taking osdLink.
        /// </summary>
        private void btn_osd2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_osd2.IsEnabled = false;
                    resume = "osd";
                    final_link = osdLink;
                    click_function();//點下後進行各驅動檔的下載


                    checkin.Start();//丟出下載完成訊號，當執行檔執行完畢後自動重新抓取預設值，重新檢查是否有更新，更改介面


                    btn_osd2.IsEnabled = true; //再次點下後可再執行下載

                }

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Plain start path. After the program exits, resume "marco" clears marcoLn and marcoLv,
        /// and the window is refreshed and faded in.
        /// </summary>
        private void btn_marco1_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity==1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_marco1.IsEnabled = false;
                    resume = "marco";
                    final_link = marcoLink_d;
                    click_function();//點下後進行各驅動檔的下載

                    // The button is enabled again as soon as checkin is running. Further clicks
                    // still wait for op_Tick, because Opacity stays 0 until the refresh has run.
                    checkin.Start();
                    btn_marco1.IsEnabled = true;
                }//try

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }

        /// <summary>
        /// Counterpart of btn_marco1_Click taking marcoLink.
        /// </summary>
        private void btn_marco2_Click(object sender, RoutedEventArgs e)
        {
            if (Opacity == 1)
            {
                try
                {
                    
                    WebClient webLink2 = new WebClient();
                    webLink2.DownloadFile("http://driverupdate.beldania.com/record/alive.xml", goal + "alive.xml");
                    btn_marco2.IsEnabled = false;
                    resume = "marco";
                    final_link = marcoLink;
                    click_function();//點下後進行各驅動檔的下載

                    checkin.Start();
                    btn_marco2.IsEnabled = true;
                }//try

                catch
                {
                    resume = null;
                    UIntPtr W_Parameter = new UIntPtr(1006);
                    SendMessage(HWND_BROADCAST, MSG_SHOW, W_Parameter, IntPtr.Zero);
                    Environment.Exit(Environment.ExitCode);
                }//catch

            }//if (Opacity==1)
        }
    }
}
