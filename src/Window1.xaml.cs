/*
 * Window_Loaded reads its settings from driver.xml, wires both WebClient handlers and starts an
 * asynchronous download; the progress handler then moves the bar and the completion handler closes
 * the window.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows;
using System.Xml;

namespace test1
{
    /// <summary>
    /// The download window. It reads the link and the target path that click_function wrote into
    /// driver.xml, downloads the file there and closes itself when the download ends, so that
    /// ShowDialog returns.
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// The trailing backslash lets file names such as driver.xml be appended directly.
        /// </summary>
        string goal = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + "\\temp\\";
        string downloadLINK, savePath;

        public Window1()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            XmlDocument w = new XmlDocument();
            // With no resolver, external entities and DTDs referenced by the file are not fetched.
            w.XmlResolver = null;
            w.Load(goal + "driver.xml");
            XmlNode driver = w.SelectSingleNode("driver");
            XmlNodeList nodeList = driver.ChildNodes;

            // If a tag repeats, the last value wins; if downloadLINK is absent it stays null and
            // new Uri throws.
            foreach (XmlNode k in nodeList)
            {
                if (k.Name == "downloadLINK") { downloadLINK = k.InnerText; }
                if (k.Name == "savePath") { savePath = k.InnerText; }
            }//foreach

            filelabel.Content = System.IO.Path.GetFileName(savePath);

            WebClient wc = new WebClient();
            // Both handlers are attached before the download starts, so no event is missed.
            wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(wc_DownloadProgressChanged);
            wc.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
            wc.DownloadFileAsync(new Uri(downloadLINK), savePath);
        }

        private void wc_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            downloadbar.Value = e.ProgressPercentage;
        }

        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // This runs whether the download succeeded, failed or was cancelled, since e.Error is
            // not checked.
            Close();
        }
    }
}
