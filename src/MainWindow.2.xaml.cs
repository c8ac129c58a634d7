/*
 * Loads the driver XML for the model shown in modellabel and copies driver names, download links
 * and version labels from it into this window's fields and buttons, one device category at a time.
 * Under the driver root only the OS section whose tag equals OSbit is read. Inside it, each
 * category element is matched by name, and the Content/Tag pair of modellabel selects R-prefixed,
 * R3-prefixed or unprefixed child names. For vga, nvga, wifi and bt some branches also enumerate
 * WMI Plug and Play devices and pick numbered name variants from fixed character positions of each
 * PNPDeviceID. Each category has its own try/catch that passes a category number to SendMessage on
 * failure, while failures in loading the file or finding the root escape to the caller. The bios
 * category is read only when u_check is not "off", and it may swap in alternate values when
 * raid_exist is set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

using System.Windows.Forms;

using System.IO;

using System.Xml;

using System.Management;
using System.Diagnostics;     // 调用cmd
using System.Threading;       // 线程，进度条
using System.Windows.Threading;      // 还是线程吧

using System.Text.RegularExpressions;   // 提取整型数

using System.Runtime.InteropServices;   // 发送消息给桌面部件，显示部件所需资源正在下载提示

namespace test1
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so every result ends up in fields and button
        /// properties of this window for the rest of the class to read. It must run after
        /// modellabel's Content and Tag and OSbit hold their final values, because every selection
        /// key comes from them. It writes Button.Content, so it has to run on the thread that owns
        /// the window. A second call overwrites only what matching elements supply, and fields
        /// whose elements are absent keep the values from the earlier run.
        /// </summary>
        public void fromXML() // End
        {
            // Holds the full path of the XML file. When u_check is anything other than "off", the
            // file name is appended directly to goal with no separator added, so goal must already
            // end with one. When u_check is "off", the file comes from a data folder beside the
            // running executable; for example, an executable in D:\Tool and Content "X7" give
            // D:\Tool\data\X7.xml. This choice runs outside any try, so a null Content throws
            // straight to the caller.
            string goal2;
            if (u_check != "off")
                goal2 = goal + modellabel.Content.ToString() + ".xml";
            else
                goal2 = System.IO.Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + @"\data\" + modellabel.Content.ToString() + ".xml";

            // One XmlDocument is parsed per call and discarded at the end. Nothing from it is
            // cached, so every call reads the file from disk again and sees any changes made to it
            // in the meantime.
            XmlDocument driver = new XmlDocument();
            // With a null resolver the document does not fetch external resources that the file
            // names, such as a DTD or external entities, so loading depends only on the bytes of
            // the local file itself.
            driver.XmlResolver = null;
            // Load sits outside every try block. A missing file, a locked file or malformed XML
            // raises an exception to the caller before any field or button has been touched, so a
            // failed load leaves the previous state of the window unchanged.
            driver.Load(goal2);
            // The query is evaluated from the document node, so it matches only a top-level
            // element named driver. A root with any other name yields null, and the ChildNodes
            // access below then throws a NullReferenceException that no catch in this method
            // handles.
            XmlNode node = driver.SelectSingleNode("driver");

            // The children of driver are per-OS sections. The loop below keeps only the one whose
            // name equals OSbit. Text or comment nodes never match, because their Name values
            // begin with '#'.
            XmlNodeList myadName = node.ChildNodes;

            // Walks every OS section in document order. If two sections carry the name held in
            // OSbit, both are processed, and values from the later one overwrite those from the
            // earlier one.
            foreach (XmlNode x1 in myadName)
            {
               // The == comparison is ordinal and case-sensitive, so OSbit must match the tag
               // exactly. If no section matches, the method returns normally without changing any
               // field or button.
               if (x1.Name == OSbit)
                {
                    // The children of the chosen OS section are the device categories. Each one is
                    // dispatched by its element name in the chain below, and names that the chain
                    // does not list are skipped without any effect.
                    XmlNodeList child2Node = x1.ChildNodes;

                    // Each category element gets its own try/catch. A failure inside one category,
                    // such as a missing version attribute, a string that is too short or a WMI
                    // error, aborts only that category; the loop then moves to the next sibling,
                    // so the remaining categories are still read.
                    foreach (XmlNode x2 in child2Node)
                    {
                        // Children with the default_ prefix fill chipset_d and chipsetLink_d and
                        // label btn_chipset1; the other children fill chipset and chipsetLink and
                        // label btn_chipset2. The same split, with _d fields and button 1 on one
                        // side and plain fields and button 2 on the other, repeats in every
                        // category below.
                        if (x2.Name == "chipset")
                        {
                            // An exception thrown while this category is read is caught below.
                            // Fields assigned before the throw keep their new values, while fields
                            // for children later in the element keep whatever they held before the
                            // call.
                            try
                            {
                                
                                // The pair (Content, Tag) selects which set of child names is
                                // read. X7 with r reads R-prefixed names, either model with r3
                                // reads R3-prefixed names, and either model with nr reads
                                // unprefixed names. Any other pair, including X3 with r, matches
                                // no branch and leaves the category unchanged. A null Tag makes
                                // ToString throw, which lands in the catch.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    // The children are scanned in document order. When the same
                                    // child name occurs twice, the text and version of the later
                                    // one replace those of the earlier one.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            // The element text is stored first and then passed by
                                            // reference to clean, so the field ends up holding
                                            // whatever clean leaves in it. The raw text is not
                                            // kept anywhere else.
                                            chipset_d = x3.InnerText;
                                            clean(ref chipset_d);
                                            // Version labels reach the button only when u_check is
                                            // not "off"; the field assignment above happens in
                                            // either case. Attributes["version"] returns null when
                                            // the attribute is absent, so .Value then throws a
                                            // NullReferenceException. That ends this category in
                                            // the catch, after the text has already been stored.
                                            if (u_check != "off") btn_chipset1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            // Links are stored as raw InnerText and are not passed
                                            // to clean, so any whitespace inside the element in
                                            // the XML stays part of the stored link.
                                            chipsetLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            // Because a throw on a missing version attribute ends
                                            // the whole loop, child order matters for partial
                                            // results. For example, if Rname comes before
                                            // default_Rname and lacks its attribute, default_Rname
                                            // is never read.
                                            chipset = x3.InnerText;
                                            clean(ref chipset);
                                            if (u_check != "off") btn_chipset2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            chipsetLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // One branch serves both X7 and X3 when Tag is r3, so a single
                                    // set of R3-prefixed children in the file covers both models
                                    // for the chipset.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            chipset_d = x3.InnerText;
                                            clean(ref chipset_d);
                                            if (u_check != "off") btn_chipset1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            chipsetLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            chipset = x3.InnerText;
                                            clean(ref chipset);
                                            if (u_check != "off") btn_chipset2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            chipsetLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // The nr branch accepts both models and reads unprefixed names
                                    // such as default_name and link. Any R- or R3-prefixed
                                    // children in the same element are ignored on this path.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            chipset_d = x3.InnerText;
                                            clean(ref chipset_d);
                                            if (u_check != "off") btn_chipset1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            chipsetLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            chipset = x3.InnerText;
                                            clean(ref chipset);
                                            if (u_check != "off") btn_chipset2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            chipsetLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Reached on any exception in the chipset category, and the
                                // exception object is discarded. Each category posts its own
                                // value, 1007 here and 1008 through 1024 for the categories that
                                // follow in order, so the value identifies the category that
                                // failed.
                                UIntPtr user_return = new UIntPtr(1007u);
                                // Passes the category value to SendMessage, addressed with
                                // HWND_BROADCAST and MSG_SHOW and with a zero last argument. When
                                // the call returns, the foreach resumes with the next category
                                // element.
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - chipset

                        else if (x2.Name == "intelrs")
                        {
                            // Intelrs carries two name pairs. The name and name2 children,
                            // together with their default_ forms, go to intelrs and intelrs2 and
                            // to their _d fields, while a single link child on each side serves
                            // both names.
                            try
                            {

                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            intelrs_d = x3.InnerText;
                                            clean(ref intelrs_d);
                                            if (u_check != "off") btn_intelrs1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rname2")
                                        {
                                            intelrs2_d = x3.InnerText;
                                            clean(ref intelrs2_d);
                                            // Both default_Rname and default_Rname2 write
                                            // btn_intelrs1, so the button shows the version of
                                            // whichever of the two comes later in the file. For
                                            // example, Rname2 placed after Rname leaves Rname2's
                                            // version on the button, while both text fields keep
                                            // their own values.
                                            if (u_check != "off") btn_intelrs1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            intelrsLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            intelrs = x3.InnerText;
                                            clean(ref intelrs);
                                            if (u_check != "off") btn_intelrs2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rname2")
                                        {
                                            intelrs2 = x3.InnerText;
                                            clean(ref intelrs2);
                                            // The same rule applies on the current side:
                                            // btn_intelrs2 shows the version of the last of Rname
                                            // and Rname2 in document order.
                                            if (u_check != "off") btn_intelrs2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            intelrsLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // The r3 branch mirrors the r branch, including the paired
                                    // name2 entries. The XML therefore needs default_R3name2 and
                                    // R3name2 for intelrs2_d and intelrs2 to be filled; if they
                                    // are missing, those fields keep their earlier values.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            intelrs_d = x3.InnerText;
                                            clean(ref intelrs_d);
                                            if (u_check != "off") btn_intelrs1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3name2")
                                        {
                                            intelrs2_d = x3.InnerText;
                                            clean(ref intelrs2_d);
                                            if (u_check != "off") btn_intelrs1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            intelrsLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            intelrs = x3.InnerText;
                                            clean(ref intelrs);
                                            if (u_check != "off") btn_intelrs2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3name2")
                                        {
                                            intelrs2 = x3.InnerText;
                                            clean(ref intelrs2);
                                            if (u_check != "off") btn_intelrs2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            intelrsLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // For nr the pairs are default_name with default_name2 and
                                    // name with name2. Each side again has a single link child,
                                    // default_link or link.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            intelrs_d = x3.InnerText;
                                            clean(ref intelrs_d);
                                            if (u_check != "off") btn_intelrs1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_name2")
                                        {
                                            intelrs2_d = x3.InnerText;
                                            clean(ref intelrs2_d);
                                            if (u_check != "off") btn_intelrs1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            intelrsLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            intelrs = x3.InnerText;
                                            clean(ref intelrs);
                                            if (u_check != "off") btn_intelrs2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "name2")
                                        {
                                            intelrs2 = x3.InnerText;
                                            clean(ref intelrs2);
                                            if (u_check != "off") btn_intelrs2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            intelrsLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for intelrs. A failure partway through can leave
                                // intelrs updated while intelrs2 still holds a value from an
                                // earlier call.
                                UIntPtr user_return = new UIntPtr(1008u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - intelrs

                        else if (x2.Name == "intelme") // intelme
                        {
                            try
                            {

                                // Intelme uses the single-name layout, like chipset: one name and
                                // one link on each side, filling intelme and intelme_d,
                                // intelmeLink and intelmeLink_d, and labelling btn_intelme1 and
                                // btn_intelme2.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            intelme_d = x3.InnerText;
                                            clean(ref intelme_d);
                                            if (u_check != "off") btn_intelme1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            intelmeLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            intelme = x3.InnerText;
                                            clean(ref intelme);
                                            if (u_check != "off") btn_intelme2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            intelmeLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // Both models share the R3 names for intelme, so the r3 pair
                                    // needs no device query.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            intelme_d = x3.InnerText;
                                            clean(ref intelme_d);
                                            if (u_check != "off") btn_intelme1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            intelmeLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            intelme = x3.InnerText;
                                            clean(ref intelme);
                                            if (u_check != "off") btn_intelme2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            intelmeLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // Unprefixed names for both models with nr. There is no
                                    // per-device variation in this category.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            intelme_d = x3.InnerText;
                                            clean(ref intelme_d);
                                            if (u_check != "off") btn_intelme1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            intelmeLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            intelme = x3.InnerText;
                                            clean(ref intelme);
                                            if (u_check != "off") btn_intelme2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            intelmeLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for intelme; a later category in the loop still
                                // runs after this message.
                                UIntPtr user_return = new UIntPtr(1009u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - intelme

                        else if (x2.Name == "vga") // vga
                        {
                            try
                            {

                                // Vga selection differs from the categories above. The X7 pairs
                                // read the file directly, but the X3 pairs first look at the
                                // installed devices through WMI and choose between two name sets
                                // by the device part of the PnP ID.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {                                    
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            vga_d = x3.InnerText;
                                            clean(ref vga_d);
                                            if (u_check != "off") btn_vga1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            vgaLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            vga = x3.InnerText;
                                            clean(ref vga);
                                            if (u_check != "off") btn_vga2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            vgaLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3"))
                                {                                    
                                    // Only X7 with r3 reads R3 names directly here. X3 with r3 has
                                    // its own WMI-driven branch further down, which is why this
                                    // condition leaves X3 out.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            vga_d = x3.InnerText;
                                            clean(ref vga_d);
                                            if (u_check != "off") btn_vga1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            vgaLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            vga = x3.InnerText;
                                            clean(ref vga);
                                            if (u_check != "off") btn_vga2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            vgaLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // For X3 with nr the category children are read only when a
                                    // matching device is found, so on a machine without matching
                                    // hardware the vga fields keep their earlier values.
                                    XmlNodeList child1Node = x2.ChildNodes;
                                    // Queries every Plug and Play entity through WMI. The query
                                    // runs when Get() is called, and a WMI failure there throws
                                    // into the catch for this category.
                                    ManagementObjectSearcher m_search = new ManagementObjectSearcher("SELECT * FROM win32_PnPEntity");
                                    // This loop has no break, so every matching device is handled.
                                    // If several devices match, the one enumerated last decides
                                    // the vga fields.
                                    foreach (ManagementObject obj in m_search.Get())
                                    {
                                        // Compares characters 4 to 11 of the device ID. For an ID
                                        // laid out as PCI\VEN_8086&DEV_0416&..., characters 0 to 3
                                        // are "PCI\" and Substring(4, 8) is "VEN_8086". An ID
                                        // shorter than 12 characters makes Substring throw and
                                        // ends the whole vga category in the catch; a null
                                        // PNPDeviceID does the same through ToString.
                                        if (obj["PNPDeviceID"].ToString().Substring(4, 8) == "VEN_8086")
                                        {
                                            // In the same layout "&" sits at index 12 and "DEV_"
                                            // at 13 to 16, so Substring(17, 4) is the four
                                            // characters after "DEV_", for example "0416". A match
                                            // here reads the unsuffixed names.
                                            if (obj["PNPDeviceID"].ToString().Substring(17, 4) == "0416")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_name")
                                                    {
                                                        vga_d = x3.InnerText;
                                                        clean(ref vga_d);
                                                        if (u_check != "off") btn_vga1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_link")
                                                    {
                                                        vgaLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "name")
                                                    {
                                                        vga = x3.InnerText;
                                                        clean(ref vga);
                                                        if (u_check != "off") btn_vga2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "link")
                                                    {
                                                        vgaLink = x3.InnerText;
                                                    }
                                                }
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(17, 4) == "0D26")
                                            {
                                                // A match on 0D26 reads the names with suffix 1,
                                                // such as default_name1 and link1. A vendor match
                                                // with any other device part changes nothing.
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_name1")
                                                    {
                                                        vga_d = x3.InnerText;
                                                        clean(ref vga_d);
                                                        if (u_check != "off") btn_vga1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_link1")
                                                    {
                                                        vgaLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "name1")
                                                    {
                                                        vga = x3.InnerText;
                                                        clean(ref vga);
                                                        if (u_check != "off") btn_vga2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "link1")
                                                    {
                                                        vgaLink = x3.InnerText;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // X3 with r3 repeats the same vendor and device tests but
                                    // reads R3-prefixed names, with suffix 1 for the 0D26 device.
                                    XmlNodeList child1Node = x2.ChildNodes;
                                    ManagementObjectSearcher m_search = new ManagementObjectSearcher("SELECT * FROM win32_PnPEntity");
                                    // There is no break here either, so with both listed devices
                                    // present the one enumerated last determines vga and vga_d.
                                    foreach (ManagementObject obj in m_search.Get())
                                    {
                                        if (obj["PNPDeviceID"].ToString().Substring(4, 8) == "VEN_8086")
                                        {
                                            if (obj["PNPDeviceID"].ToString().Substring(17, 4) == "0416")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_R3name")
                                                    {
                                                        vga_d = x3.InnerText;
                                                        clean(ref vga_d);
                                                        if (u_check != "off") btn_vga1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_R3link")
                                                    {
                                                        vgaLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "R3name")
                                                    {
                                                        vga = x3.InnerText;
                                                        clean(ref vga);
                                                        if (u_check != "off") btn_vga2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "R3link")
                                                    {
                                                        vgaLink = x3.InnerText;
                                                    }
                                                }
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(17, 4) == "0D26")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_R3name1")
                                                    {
                                                        vga_d = x3.InnerText;
                                                        clean(ref vga_d);
                                                        if (u_check != "off") btn_vga1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_R3link1")
                                                    {
                                                        vgaLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "R3name1")
                                                    {
                                                        vga = x3.InnerText;
                                                        clean(ref vga);
                                                        if (u_check != "off") btn_vga2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "R3link1")
                                                    {
                                                        vgaLink = x3.InnerText;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // X7 with nr reads unprefixed names without any device query,
                                    // unlike X3 with nr above, which depends on the installed
                                    // hardware.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            vga_d = x3.InnerText;
                                            clean(ref vga_d);
                                            if (u_check != "off") btn_vga1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            vgaLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            vga = x3.InnerText;
                                            clean(ref vga);
                                            if (u_check != "off") btn_vga2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            vgaLink = x3.InnerText;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Failure code for vga. It covers WMI errors and short or null
                                // device IDs as well as XML problems.
                                UIntPtr user_return = new UIntPtr(1010u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - vga

                        else if (x2.Name == "nvga") // nvga
                        {
                            try
                            {

                                // Nvga reads the file directly for X7 with r, X7 with r3 and both
                                // nr pairs. Only X3 with r3 consults WMI.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            nvga_d = x3.InnerText;
                                            clean(ref nvga_d);
                                            if (u_check != "off") btn_nvga1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            nvgaLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            nvga = x3.InnerText;
                                            clean(ref nvga);
                                            if (u_check != "off") btn_nvga2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            nvgaLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // Only X7 appears in this r3 condition, because X3 with r3 is
                                    // handled by the device-driven branch below.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            nvga_d = x3.InnerText;
                                            clean(ref nvga_d);
                                            if (u_check != "off") btn_nvga1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            nvgaLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            nvga = x3.InnerText;
                                            clean(ref nvga);
                                            if (u_check != "off") btn_nvga2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            nvgaLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;
                                    // For X3 with r3 the vendor tested is VEN_10DE rather than the
                                    // vendor used in the vga branch, and the four device
                                    // characters choose between the plain R3 names and the R3
                                    // names with suffix 2.
                                    ManagementObjectSearcher m_search = new ManagementObjectSearcher("SELECT * FROM win32_PnPEntity");
                                    foreach (ManagementObject obj in m_search.Get())
                                    {
                                        // The offsets are the same as in the vga branch:
                                        // characters 4 to 11 must equal VEN_10DE. IDs in another
                                        // layout fail the comparison unless they are shorter than
                                        // the offsets need, in which case Substring throws.
                                        if (obj["PNPDeviceID"].ToString().Substring(4, 8) == "VEN_10DE")
                                        {
                                            // A match on 13D8 reads default_R3name,
                                            // default_R3link, R3name and R3link.
                                            if (obj["PNPDeviceID"].ToString().Substring(17, 4) == "13D8")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_R3name")
                                                    {
                                                        nvga_d = x3.InnerText;
                                                        clean(ref nvga_d);
                                                        if (u_check != "off") btn_nvga1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_R3link")
                                                    {
                                                        nvgaLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "R3name")
                                                    {
                                                        nvga = x3.InnerText;
                                                        clean(ref nvga);
                                                        if (u_check != "off") btn_nvga2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "R3link")
                                                    {
                                                        nvgaLink = x3.InnerText;
                                                    }
                                                }
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(17, 4) == "13D7")
                                            {
                                                // A match on 13D7 reads the names with suffix 2. As
                                                // in vga there is no break, so if both devices are
                                                // present the one enumerated last wins.
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_R3name2")
                                                    {
                                                        nvga_d = x3.InnerText;
                                                        clean(ref nvga_d);
                                                        if (u_check != "off") btn_nvga1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_R3link2")
                                                    {
                                                        nvgaLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "R3name2")
                                                    {
                                                        nvga = x3.InnerText;
                                                        clean(ref nvga);
                                                        if (u_check != "off") btn_nvga2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "R3link2")
                                                    {
                                                        nvgaLink = x3.InnerText;
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // Both models with nr read unprefixed names here without
                                    // querying devices.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            nvga_d = x3.InnerText;
                                            clean(ref nvga_d);
                                            if (u_check != "off") btn_nvga1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            nvgaLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            nvga = x3.InnerText;
                                            clean(ref nvga);
                                            if (u_check != "off") btn_nvga2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            nvgaLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for nvga. Fields set before the throw stay set.
                                UIntPtr user_return = new UIntPtr(1011u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - nvga

                        else if (x2.Name == "audio") // audio
                        {
                            try
                            {

                                // Audio uses the single-name layout with three direct branches and
                                // no device query. It fills audio and audio_d, audioLink and
                                // audioLink_d, and labels btn_audio1 and btn_audio2.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            audio_d = x3.InnerText;
                                            clean(ref audio_d);
                                            if (u_check != "off") btn_audio1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            audioLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            audio = x3.InnerText;
                                            clean(ref audio);
                                            if (u_check != "off") btn_audio2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            audioLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // The r3 names serve both models for audio.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            audio_d = x3.InnerText;
                                            clean(ref audio_d);
                                            if (u_check != "off") btn_audio1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            audioLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            audio = x3.InnerText;
                                            clean(ref audio);
                                            if (u_check != "off") btn_audio2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            audioLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // The unprefixed names serve both models with nr.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            audio_d = x3.InnerText;
                                            clean(ref audio_d);
                                            if (u_check != "off") btn_audio1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            audioLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            audio = x3.InnerText;
                                            clean(ref audio);
                                            if (u_check != "off") btn_audio2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            audioLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for audio.
                                UIntPtr user_return = new UIntPtr(1012u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - audio

                        else if (x2.Name == "lan") // lan
                        {
                            try
                            {

                                // Lan has the same three-branch, single-name layout as audio. It
                                // fills lan, lan_d, lanLink and lanLink_d and labels btn_lan1 and
                                // btn_lan2.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            lan_d = x3.InnerText;
                                            clean(ref lan_d);
                                            if (u_check != "off") btn_lan1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            lanLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            lan = x3.InnerText;
                                            clean(ref lan);
                                            if (u_check != "off") btn_lan2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            lanLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // Both models share the R3 lan names.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            lan_d = x3.InnerText;
                                            clean(ref lan_d);
                                            if (u_check != "off") btn_lan1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            lanLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            lan = x3.InnerText;
                                            clean(ref lan);
                                            if (u_check != "off") btn_lan2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            lanLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // Both models share the unprefixed lan names when Tag is nr.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            lan_d = x3.InnerText;
                                            clean(ref lan_d);
                                            if (u_check != "off") btn_lan1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            lanLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            lan = x3.InnerText;
                                            clean(ref lan);
                                            if (u_check != "off") btn_lan2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            lanLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for lan. The loop continues with the next category
                                // after the message.
                                UIntPtr user_return = new UIntPtr(1013u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - lan

                        else if (x2.Name == "wifi") // II.a wifi
                        {
                            try
                            {
                                // Every wifi branch queries WMI and picks one of four name sets:
                                // unsuffixed, 2, 3 or 4. The device part of the ID decides, and
                                // for DEV_08B1 two further characters decide as well. With no
                                // matching device, the wifi fields stay as they were.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;
                                    // The PnP query runs only inside a recognized branch, so pairs
                                    // that match no branch skip WMI entirely.
                                    ManagementObjectSearcher m_search = new ManagementObjectSearcher("SELECT * FROM win32_PnPEntity");
                                    foreach (ManagementObject obj in m_search.Get())
                                    {
                                        // Devices are filtered on the vendor segment at characters
                                        // 4 to 11 before the device segment is examined.
                                        if (obj["PNPDeviceID"].ToString().Substring(4, 8) == "VEN_8086")
                                        {                                            
                                            // Unlike the four-character compare in vga,
                                            // Substring(13, 8) here includes the "DEV_" prefix. In
                                            // PCI\VEN_8086&DEV_0887&..., characters 13 to 20 are
                                            // "DEV_0887".
                                            if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "DEV_0887")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_Rname")
                                                    {
                                                        wifi_d = x3.InnerText;
                                                        clean(ref wifi_d);
                                                        if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_Rlink")
                                                    {
                                                        wifiLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "Rname")
                                                    {
                                                        wifi = x3.InnerText;
                                                        clean(ref wifi);
                                                        if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "Rlink")
                                                    {
                                                        wifiLink = x3.InnerText;
                                                    }
                                                }
                                                // This break leaves the device loop rather than only
                                                // the name loop. The first matching device
                                                // enumerated therefore decides the wifi fields, and
                                                // the remaining devices are not examined.
                                                break;
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "DEV_08B1")
                                            {
                                                // For DEV_08B1 two more characters pick the name
                                                // set. In PCI\VEN_8086&DEV_08B1&SUBSYS_xxxxxxxx&...,
                                                // "&SUBSYS_" spans 21 to 28, so Substring(31, 2) is
                                                // the third and fourth characters of the SUBSYS
                                                // value. An ID shorter than 33 characters throws
                                                // into the catch.
                                                if (obj["PNPDeviceID"].ToString().Substring(31, 2) == "62")
                                                {
                                                    foreach (XmlNode x3 in child1Node)
                                                    {
                                                        if (x3.Name == "default_Rname2")
                                                        {
                                                            wifi_d = x3.InnerText;
                                                            clean(ref wifi_d);
                                                            if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "default_Rlink2")
                                                        {
                                                            wifiLink_d = x3.InnerText;
                                                        }
                                                        else if (x3.Name == "Rname2")
                                                        {
                                                            wifi = x3.InnerText;
                                                            clean(ref wifi);
                                                            if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "Rlink2")
                                                        {
                                                            wifiLink = x3.InnerText;
                                                        }
                                                    }
                                                    // The break sits inside the 62 test, so a DEV_08B1
                                                    // device whose characters are neither 62 nor 70
                                                    // reaches no break, and the scan moves on to the
                                                    // next device.
                                                    break;
                                                }
                                                else if (obj["PNPDeviceID"].ToString().Substring(31, 2) == "70")
                                                {
                                                    // The value 70 selects the names with suffix 3, such
                                                    // as default_Rname3 and Rlink3.
                                                    foreach (XmlNode x3 in child1Node)
                                                    {
                                                        if (x3.Name == "default_Rname3")
                                                        {
                                                            wifi_d = x3.InnerText;
                                                            clean(ref wifi_d);
                                                            if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "default_Rlink3")
                                                        {
                                                            wifiLink_d = x3.InnerText;
                                                        }
                                                        else if (x3.Name == "Rname3")
                                                        {
                                                            wifi = x3.InnerText;
                                                            clean(ref wifi);
                                                            if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "Rlink3")
                                                        {
                                                            wifiLink = x3.InnerText;
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "DEV_08B3")
                                            {
                                                // DEV_08B3 reads the suffix 4 names with no further
                                                // character test.
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_Rname4")
                                                    {
                                                        wifi_d = x3.InnerText;
                                                        clean(ref wifi_d);
                                                        if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_Rlink4")
                                                    {
                                                        wifiLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "Rname4")
                                                    {
                                                        wifi = x3.InnerText;
                                                        clean(ref wifi);
                                                        if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "Rlink4")
                                                    {
                                                        wifiLink = x3.InnerText;
                                                    }
                                                }
                                                // As with the other breaks here, this ends the
                                                // device scan after the first match.
                                                break;
                                            }
                                        }
                                    }
                                }                                
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // X7 and X3 with r3 share one WMI branch with R3-prefixed
                                    // names and the same suffix scheme: none for DEV_0887, 2 or 3
                                    // for DEV_08B1 depending on the two extra characters, and 4
                                    // for DEV_08B3.
                                    XmlNodeList child1Node = x2.ChildNodes;
                                    ManagementObjectSearcher m_search = new ManagementObjectSearcher("SELECT * FROM win32_PnPEntity");
                                    foreach (ManagementObject obj in m_search.Get())
                                    {
                                        if (obj["PNPDeviceID"].ToString().Substring(4, 8) == "VEN_8086")
                                        {
                                            if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "DEV_0887")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_R3name")
                                                    {
                                                        wifi_d = x3.InnerText;
                                                        clean(ref wifi_d);
                                                        if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_R3link")
                                                    {
                                                        wifiLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "R3name")
                                                    {
                                                        wifi = x3.InnerText;
                                                        clean(ref wifi);
                                                        if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "R3link")
                                                    {
                                                        wifiLink = x3.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "DEV_08B1")
                                            {
                                                // The same SUBSYS-position test as in the r branch
                                                // chooses between the R3 names with suffix 2 and
                                                // those with suffix 3.
                                                if (obj["PNPDeviceID"].ToString().Substring(31, 2) == "62")
                                                {
                                                    foreach (XmlNode x3 in child1Node)
                                                    {
                                                        if (x3.Name == "default_R3name2")
                                                        {
                                                            wifi_d = x3.InnerText;
                                                            clean(ref wifi_d);
                                                            if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "default_R3link2")
                                                        {
                                                            wifiLink_d = x3.InnerText;
                                                        }
                                                        else if (x3.Name == "R3name2")
                                                        {
                                                            wifi = x3.InnerText;
                                                            clean(ref wifi);
                                                            if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "R3link2")
                                                        {
                                                            wifiLink = x3.InnerText;
                                                        }
                                                    }
                                                    break;
                                                }
                                                else if (obj["PNPDeviceID"].ToString().Substring(31, 2) == "70")
                                                {
                                                    foreach (XmlNode x3 in child1Node)
                                                    {
                                                        if (x3.Name == "default_R3name3")
                                                        {
                                                            wifi_d = x3.InnerText;
                                                            clean(ref wifi_d);
                                                            if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "default_R3link3")
                                                        {
                                                            wifiLink_d = x3.InnerText;
                                                        }
                                                        else if (x3.Name == "R3name3")
                                                        {
                                                            wifi = x3.InnerText;
                                                            clean(ref wifi);
                                                            if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "R3link3")
                                                        {
                                                            wifiLink = x3.InnerText;
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "DEV_08B3")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_R3name4")
                                                    {
                                                        wifi_d = x3.InnerText;
                                                        clean(ref wifi_d);
                                                        if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_R3link4")
                                                    {
                                                        wifiLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "R3name4")
                                                    {
                                                        wifi = x3.InnerText;
                                                        clean(ref wifi);
                                                        if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "R3link4")
                                                    {
                                                        wifiLink = x3.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // The nr branch covers both models with unprefixed names. For
                                    // example, DEV_08B1 with 70 reads default_name3,
                                    // default_link3, name3 and link3.
                                    XmlNodeList child1Node = x2.ChildNodes;
                                    ManagementObjectSearcher m_search = new ManagementObjectSearcher("SELECT * FROM win32_PnPEntity");
                                    foreach (ManagementObject obj in m_search.Get())
                                    {
                                        if (obj["PNPDeviceID"].ToString().Substring(4, 8) == "VEN_8086")
                                        {
                                            if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "DEV_0887")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_name")
                                                    {
                                                        wifi_d = x3.InnerText;
                                                        clean(ref wifi_d);
                                                        if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_link")
                                                    {
                                                        wifiLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "name")
                                                    {
                                                        wifi = x3.InnerText;
                                                        clean(ref wifi);
                                                        if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "link")
                                                    {
                                                        wifiLink = x3.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "DEV_08B1")
                                            {
                                                // With 62 the suffix 2 names are read, and with 70
                                                // the suffix 3 names below. Any other value keeps
                                                // scanning.
                                                if (obj["PNPDeviceID"].ToString().Substring(31, 2) == "62")
                                                {
                                                    foreach (XmlNode x3 in child1Node)
                                                    {
                                                        if (x3.Name == "default_name2")
                                                        {
                                                            wifi_d = x3.InnerText;
                                                            clean(ref wifi_d);
                                                            if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "default_link2")
                                                        {
                                                            wifiLink_d = x3.InnerText;
                                                        }
                                                        else if (x3.Name == "name2")
                                                        {
                                                            wifi = x3.InnerText;
                                                            clean(ref wifi);
                                                            if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "link2")
                                                        {
                                                            wifiLink = x3.InnerText;
                                                        }
                                                    }
                                                    break;
                                                }
                                                else if (obj["PNPDeviceID"].ToString().Substring(31, 2) == "70")
                                                {
                                                    foreach (XmlNode x3 in child1Node)
                                                    {
                                                        if (x3.Name == "default_name3")
                                                        {
                                                            wifi_d = x3.InnerText;
                                                            clean(ref wifi_d);
                                                            if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "default_link3")
                                                        {
                                                            wifiLink_d = x3.InnerText;
                                                        }
                                                        else if (x3.Name == "name3")
                                                        {
                                                            wifi = x3.InnerText;
                                                            clean(ref wifi);
                                                            if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                        }
                                                        else if (x3.Name == "link3")
                                                        {
                                                            wifiLink = x3.InnerText;
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "DEV_08B3")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_name4")
                                                    {
                                                        wifi_d = x3.InnerText;
                                                        clean(ref wifi_d);
                                                        if (u_check != "off") btn_wifi1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_link4")
                                                    {
                                                        wifiLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "name4")
                                                    {
                                                        wifi = x3.InnerText;
                                                        clean(ref wifi);
                                                        if (u_check != "off") btn_wifi2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "link4")
                                                    {
                                                        wifiLink = x3.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Failure code for wifi. It is reached on WMI errors, on short or
                                // null IDs and on missing version attributes.
                                UIntPtr user_return = new UIntPtr(1014u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - wifi

                        else if (x2.Name == "bt") // II.a bt
                        {
                            try
                            {
                                // The child list is taken before the model branches, unlike in the
                                // other categories, because the fallback after those branches
                                // reads it as well.
                                XmlNodeList child1Node = x2.ChildNodes;

                                // Only X7 with r reads the R-prefixed bt names. The device test
                                // here uses USB-style IDs rather than PCI ones.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {                                    
                                    ManagementObjectSearcher m_search = new ManagementObjectSearcher("SELECT * FROM win32_PnPEntity");
                                    foreach (ManagementObject obj in m_search.Get())
                                    {
                                        // Characters 4 to 11 must equal VID_8087. For an ID laid
                                        // out as USB\VID_8087&PID_07DA\..., "USB\" is 0 to 3, the
                                        // VID segment is 4 to 11 and "&" is 12, so Substring(13,
                                        // 8) below is "PID_07DA".
                                        if (obj["PNPDeviceID"].ToString().Substring(4, 8) == "VID_8087")
                                        {
                                            if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "PID_07DA")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_Rname")
                                                    {
                                                        bt_d = x3.InnerText;
                                                        clean(ref bt_d);
                                                        if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_Rlink")
                                                    {
                                                        btLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "Rname")
                                                    {
                                                        bt = x3.InnerText;
                                                        clean(ref bt);
                                                        if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "Rlink")
                                                    {
                                                        btLink = x3.InnerText;
                                                    }
                                                }
                                                // Leaves the device scan at the first matching
                                                // device, as in wifi.
                                                break;
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "PID_07DC")
                                            {
                                                // A match on PID_07DC reads the names with suffix 2,
                                                // such as default_Rname2 and Rlink2.
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_Rname2")
                                                    {
                                                        bt_d = x3.InnerText;
                                                        clean(ref bt_d);
                                                        if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_Rlink2")
                                                    {
                                                        btLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "Rname2")
                                                    {
                                                        bt = x3.InnerText;
                                                        clean(ref bt);
                                                        if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "Rlink2")
                                                    {
                                                        btLink = x3.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {                                    
                                    // X7 and X3 with r3 share the R3 bt names, with suffix 2 for
                                    // PID_07DC.
                                    ManagementObjectSearcher m_search = new ManagementObjectSearcher("SELECT * FROM win32_PnPEntity");
                                    foreach (ManagementObject obj in m_search.Get())
                                    {
                                        if (obj["PNPDeviceID"].ToString().Substring(4, 8) == "VID_8087")
                                        {
                                            if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "PID_07DA")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_R3name")
                                                    {
                                                        bt_d = x3.InnerText;
                                                        clean(ref bt_d);
                                                        if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_R3link")
                                                    {
                                                        btLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "R3name")
                                                    {
                                                        bt = x3.InnerText;
                                                        clean(ref bt);
                                                        if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "R3link")
                                                    {
                                                        btLink = x3.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "PID_07DC")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_R3name2")
                                                    {
                                                        bt_d = x3.InnerText;
                                                        clean(ref bt_d);
                                                        if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_R3link2")
                                                    {
                                                        btLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "R3name2")
                                                    {
                                                        bt = x3.InnerText;
                                                        clean(ref bt);
                                                        if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "R3link2")
                                                    {
                                                        btLink = x3.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // Both models with nr use the unprefixed names, with suffix 2
                                    // for PID_07DC.
                                    ManagementObjectSearcher m_search = new ManagementObjectSearcher("SELECT * FROM win32_PnPEntity");
                                    foreach (ManagementObject obj in m_search.Get())
                                    {
                                        if (obj["PNPDeviceID"].ToString().Substring(4, 8) == "VID_8087")
                                        {
                                            if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "PID_07DA")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_name")
                                                    {
                                                        bt_d = x3.InnerText;
                                                        clean(ref bt_d);
                                                        if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_link")
                                                    {
                                                        btLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "name")
                                                    {
                                                        bt = x3.InnerText;
                                                        clean(ref bt);
                                                        if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "link")
                                                    {
                                                        btLink = x3.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                            else if (obj["PNPDeviceID"].ToString().Substring(13, 8) == "PID_07DC")
                                            {
                                                foreach (XmlNode x3 in child1Node)
                                                {
                                                    if (x3.Name == "default_name2")
                                                    {
                                                        bt_d = x3.InnerText;
                                                        clean(ref bt_d);
                                                        if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "default_link2")
                                                    {
                                                        btLink_d = x3.InnerText;
                                                    }
                                                    else if (x3.Name == "name2")
                                                    {
                                                        bt = x3.InnerText;
                                                        clean(ref bt);
                                                        if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                                    }
                                                    else if (x3.Name == "link2")
                                                    {
                                                        btLink = x3.InnerText;
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }
                                }

                                // bt is still null at this point if no branch ran (for example X3
                                // with r), if no device matched, or if the element lacks the
                                // expected names. Because bt is a field, a value left by an
                                // earlier call keeps this fallback from running on a later call.
                                if (bt == null) // 幸运的是，bt是唯一一个运行时可不必改变信息的设备，因此在else分支中放上各种情况。
                                {
                                    // Children are applied in document order, and every name form
                                    // writes the same four fields. For each of bt, bt_d, btLink
                                    // and btLink_d the last matching child in the file wins; a
                                    // file listing name and then R3name leaves bt holding the
                                    // cleaned R3name text.
                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            bt_d = x3.InnerText;
                                            clean(ref bt_d);
                                            if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            btLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            bt = x3.InnerText;
                                            clean(ref bt);
                                            if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            btLink = x3.InnerText;
                                        }

                                        else if (x3.Name == "default_name2")
                                        {
                                            bt_d = x3.InnerText;
                                            clean(ref bt_d);
                                            if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link2")
                                        {
                                            btLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name2")
                                        {
                                            bt = x3.InnerText;
                                            clean(ref bt);
                                            if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link2")
                                        {
                                            btLink = x3.InnerText;
                                        }

                                        else if (x3.Name == "default_Rname")
                                        {
                                            bt_d = x3.InnerText;
                                            clean(ref bt_d);
                                            if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            btLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            bt = x3.InnerText;
                                            clean(ref bt);
                                            if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            btLink = x3.InnerText;
                                        }

                                        else if (x3.Name == "default_Rname2")
                                        {
                                            bt_d = x3.InnerText;
                                            clean(ref bt_d);
                                            if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink2")
                                        {
                                            btLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname2")
                                        {
                                            bt = x3.InnerText;
                                            clean(ref bt);
                                            if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink2")
                                        {
                                            btLink = x3.InnerText;
                                        }

                                        else if (x3.Name == "default_R3name")
                                        {
                                            bt_d = x3.InnerText;
                                            clean(ref bt_d);
                                            if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            btLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            bt = x3.InnerText;
                                            clean(ref bt);
                                            if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            btLink = x3.InnerText;
                                        }

                                        else if (x3.Name == "default_R3name2")
                                        {
                                            bt_d = x3.InnerText;
                                            clean(ref bt_d);
                                            if (u_check != "off") btn_bt1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link2")
                                        {
                                            btLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name2")
                                        {
                                            bt = x3.InnerText;
                                            clean(ref bt);
                                            if (u_check != "off") btn_bt2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link2")
                                        {
                                            btLink = x3.InnerText;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                // Failure code for bt. It also covers failures inside the
                                // fallback.
                                UIntPtr user_return = new UIntPtr(1015u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - bt

                        else if (x2.Name == "usb30") // II.a usb30
                        {
                            try
                            {

                                // Usb30 has the single-name layout with direct branches and no
                                // device query. It fills usb30, usb30_d and their links and labels
                                // btn_usb301 and btn_usb302.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            usb30_d = x3.InnerText;
                                            clean(ref usb30_d);
                                            if (u_check != "off") btn_usb301.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            usb30Link_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            usb30 = x3.InnerText;
                                            clean(ref usb30);
                                            if (u_check != "off") btn_usb302.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            usb30Link = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // Both models share the R3 usb30 names.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            usb30_d = x3.InnerText;
                                            clean(ref usb30_d);
                                            if (u_check != "off") btn_usb301.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            usb30Link_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            usb30 = x3.InnerText;
                                            clean(ref usb30);
                                            if (u_check != "off") btn_usb302.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            usb30Link = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // Both models share the unprefixed usb30 names when Tag is nr.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            usb30_d = x3.InnerText;
                                            clean(ref usb30_d);
                                            if (u_check != "off") btn_usb301.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            usb30Link_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            usb30 = x3.InnerText;
                                            clean(ref usb30);
                                            if (u_check != "off") btn_usb302.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            usb30Link = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for usb30.
                                UIntPtr user_return = new UIntPtr(1016u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - usb30

                        else if (x2.Name == "cardreader") // II.a cardreader
                        {
                            try
                            {

                                // Cardreader uses the paired layout, like intelrs. The name2
                                // entries fill Creader2 and Creader2_d, there is one link per
                                // side, and both names on a side write the same button, so the
                                // version of the later one shows.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            Creader_d = x3.InnerText;
                                            clean(ref Creader_d);
                                            if (u_check != "off") btn_cardreader1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rname2")
                                        {
                                            Creader2_d = x3.InnerText;
                                            clean(ref Creader2_d);
                                            if (u_check != "off") btn_cardreader1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            CreaderLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            Creader = x3.InnerText;
                                            clean(ref Creader);
                                            if (u_check != "off") btn_cardreader2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rname2")
                                        {
                                            Creader2 = x3.InnerText;
                                            clean(ref Creader2);
                                            if (u_check != "off") btn_cardreader2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            CreaderLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // The R3 names, including default_R3name2 and R3name2, serve
                                    // both models.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            Creader_d = x3.InnerText;
                                            clean(ref Creader_d);
                                            if (u_check != "off") btn_cardreader1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3name2")
                                        {
                                            Creader2_d = x3.InnerText;
                                            clean(ref Creader2_d);
                                            if (u_check != "off") btn_cardreader1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            CreaderLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            Creader = x3.InnerText;
                                            clean(ref Creader);
                                            if (u_check != "off") btn_cardreader2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3name2")
                                        {
                                            Creader2 = x3.InnerText;
                                            clean(ref Creader2);
                                            if (u_check != "off") btn_cardreader2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            CreaderLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // The unprefixed pair, with name2 entries, serves both models
                                    // when Tag is nr.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            Creader_d = x3.InnerText;
                                            clean(ref Creader_d);
                                            if (u_check != "off") btn_cardreader1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_name2")
                                        {
                                            Creader2_d = x3.InnerText;
                                            clean(ref Creader2_d);
                                            if (u_check != "off") btn_cardreader1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            CreaderLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            Creader = x3.InnerText;
                                            clean(ref Creader);
                                            if (u_check != "off") btn_cardreader2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "name2")
                                        {
                                            Creader2 = x3.InnerText;
                                            clean(ref Creader2);
                                            if (u_check != "off") btn_cardreader2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            CreaderLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for cardreader.
                                UIntPtr user_return = new UIntPtr(1017u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - cardreader

                        else if (x2.Name == "touchpad") // II.a touchpad
                        {
                            try
                            {

                                // Touchpad has the same paired layout as cardreader. It fills
                                // touchpad, touchpad2 and their _d fields from name and name2
                                // entries, with one touchpadLink and one touchpadLink_d.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            touchpad_d = x3.InnerText;
                                            clean(ref touchpad_d);
                                            if (u_check != "off") btn_touchpad1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rname2")
                                        {
                                            touchpad2_d = x3.InnerText;
                                            clean(ref touchpad2_d);
                                            if (u_check != "off") btn_touchpad1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            touchpadLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            touchpad = x3.InnerText;
                                            clean(ref touchpad);
                                            if (u_check != "off") btn_touchpad2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rname2")
                                        {
                                            touchpad2 = x3.InnerText;
                                            clean(ref touchpad2);
                                            if (u_check != "off") btn_touchpad2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            touchpadLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // Both models share the R3 touchpad names.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            touchpad_d = x3.InnerText;
                                            clean(ref touchpad_d);
                                            if (u_check != "off") btn_touchpad1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3name2")
                                        {
                                            touchpad2_d = x3.InnerText;
                                            clean(ref touchpad2_d);
                                            if (u_check != "off") btn_touchpad1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            touchpadLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            touchpad = x3.InnerText;
                                            clean(ref touchpad);
                                            if (u_check != "off") btn_touchpad2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3name2")
                                        {
                                            touchpad2 = x3.InnerText;
                                            clean(ref touchpad2);
                                            if (u_check != "off") btn_touchpad2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            touchpadLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // Both models share the unprefixed touchpad names, including
                                    // name2.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            touchpad_d = x3.InnerText;
                                            clean(ref touchpad_d);
                                            if (u_check != "off") btn_touchpad1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_name2")
                                        {
                                            touchpad2_d = x3.InnerText;
                                            clean(ref touchpad2_d);
                                            if (u_check != "off") btn_touchpad1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            touchpadLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            touchpad = x3.InnerText;
                                            clean(ref touchpad);
                                            if (u_check != "off") btn_touchpad2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "name2")
                                        {
                                            touchpad2 = x3.InnerText;
                                            clean(ref touchpad2);
                                            if (u_check != "off") btn_touchpad2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            touchpadLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for touchpad.
                                UIntPtr user_return = new UIntPtr(1018u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - touchpad

                        else if (x2.Name == "itself") // II.b
                        {
                            try
                            {
                                // Reads the itself entries with the usual three direct branches.
                                // Their versions go to btn_driversUpdate1 and btn_driversUpdate2
                                // rather than to buttons named after the category.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            itself_d = x3.InnerText;
                                            clean(ref itself_d);
                                            if (u_check != "off") btn_driversUpdate1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            itselfLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            itself = x3.InnerText;
                                            clean(ref itself);
                                            if (u_check != "off") btn_driversUpdate2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            itselfLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // Both models share the R3 itself names.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            itself_d = x3.InnerText;
                                            clean(ref itself_d);
                                            if (u_check != "off") btn_driversUpdate1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            itselfLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            itself = x3.InnerText;
                                            clean(ref itself);
                                            if (u_check != "off") btn_driversUpdate2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            itselfLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // Both models share the unprefixed itself names.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            itself_d = x3.InnerText;
                                            clean(ref itself_d);
                                            if (u_check != "off") btn_driversUpdate1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            itselfLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            itself = x3.InnerText;
                                            clean(ref itself);
                                            if (u_check != "off") btn_driversUpdate2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            itselfLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for itself.
                                UIntPtr user_return = new UIntPtr(1019u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - itself

                        else if (x2.Name == "Pswitch") // II.b
                        {
                            try
                            {
                                // Pswitch has no model branching, so every Content/Tag pair,
                                // including ones no other category recognizes, reads the same
                                // unprefixed names.
                                XmlNodeList child1Node = x2.ChildNodes;
                                foreach (XmlNode x3 in child1Node)
                                        {
                                            if (x3.Name == "default_name")
                                            {
                                                // Only the first 12 characters of the text are kept
                                                // before clean runs. For example, a 20-character
                                                // text keeps characters 0 to 11. A text shorter than
                                                // 12 characters makes Substring throw and ends the
                                                // category in the catch.
                                                Pswitch_d = x3.InnerText.Substring(0, 12);
                                                clean(ref Pswitch_d);
                                                if (u_check != "off") btn_powerSwitch1.Content = x3.Attributes["version"].Value;
                                            }
                                            else if (x3.Name == "default_link")
                                            {
                                                PswitchLink_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "name")
                                            {
                                                // The current entry gets the same 12-character cut,
                                                // while the link below is kept whole.
                                                Pswitch = x3.InnerText.Substring(0, 12);
                                                clean(ref Pswitch);
                                                if (u_check != "off") btn_powerSwitch2.Content = x3.Attributes["version"].Value;
                                            }
                                            else if (x3.Name == "link")
                                            {
                                                PswitchLink = x3.InnerText;
                                            }
                                        }
                                    
                            }
                            catch
                            {
                                // Failure code for Pswitch, most often reached through the
                                // 12-character cut or a missing version attribute.
                                UIntPtr user_return = new UIntPtr(1020u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - Pswitch

                        else if (x2.Name == "usb_backup") // 6. 一键备份USB驱动
                        {
                            try
                            {

                                // Usb_backup uses the single-name layout with three direct
                                // branches. It fills usb_backup and usb_backup_d and their links
                                // and labels btn_usbBackup1 and btn_usbBackup2.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            usb_backup_d = x3.InnerText;
                                            clean(ref usb_backup_d);
                                            if (u_check != "off") btn_usbBackup1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            usb_backupLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            usb_backup = x3.InnerText;
                                            clean(ref usb_backup);
                                            if (u_check != "off") btn_usbBackup2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            usb_backupLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // Both models share the R3 usb_backup names.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            usb_backup_d = x3.InnerText;
                                            clean(ref usb_backup_d);
                                            if (u_check != "off") btn_usbBackup1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            usb_backupLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            usb_backup = x3.InnerText;
                                            clean(ref usb_backup);
                                            if (u_check != "off") btn_usbBackup2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            usb_backupLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // Both models share the unprefixed usb_backup names.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            usb_backup_d = x3.InnerText;
                                            clean(ref usb_backup_d);
                                            if (u_check != "off") btn_usbBackup1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            usb_backupLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            usb_backup = x3.InnerText;
                                            clean(ref usb_backup);
                                            if (u_check != "off") btn_usbBackup2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            usb_backupLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for usb_backup.
                                UIntPtr user_return = new UIntPtr(1021u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - usb_backup

                        else if (x2.Name == "marco")
                        {
                            try
                            {

                                // Marco uses the single-name layout with three direct branches. It
                                // fills marco, marco_d, marcoLink and marcoLink_d and labels
                                // btn_marco1 and btn_marco2.
                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            marco_d = x3.InnerText;
                                            clean(ref marco_d);
                                            if (u_check != "off") btn_marco1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            marcoLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            marco = x3.InnerText;
                                            clean(ref marco);
                                            if (u_check != "off") btn_marco2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            marcoLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    // Both models share the R3 marco names.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            marco_d = x3.InnerText;
                                            clean(ref marco_d);
                                            if (u_check != "off") btn_marco1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            marcoLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            marco = x3.InnerText;
                                            clean(ref marco);
                                            if (u_check != "off") btn_marco2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            marcoLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    // Both models share the unprefixed marco names.
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            marco_d = x3.InnerText;
                                            clean(ref marco_d);
                                            if (u_check != "off") btn_marco1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            marcoLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            marco = x3.InnerText;
                                            clean(ref marco);
                                            if (u_check != "off") btn_marco2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            marcoLink = x3.InnerText;
                                        }
                                    }
                                }

                            }
                            catch
                            {
                                // Failure code for marco.
                                UIntPtr user_return = new UIntPtr(1022u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - marco

                        else if (x2.Name == "osd")
                        {
                            try
                            {

                                if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_Rname")
                                        {
                                            // Keeps the first 16 characters before clean runs. A
                                            // text shorter than 16 characters makes Substring
                                            // throw and aborts the osd category.
                                            osd_d = x3.InnerText.Substring(0, 16);
                                            clean(ref osd_d);
                                            if (u_check != "off") btn_osd1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_Rlink")
                                        {
                                            osdLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "Rname")
                                        {
                                            // The same 16-character cut applies to the current osd
                                            // name. Links are kept whole.
                                            osd = x3.InnerText.Substring(0, 16);
                                            clean(ref osd);
                                            if (u_check != "off") btn_osd2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "Rlink")
                                        {
                                            osdLink = x3.InnerText;
                                        }
                                    }

                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_R3name")
                                        {
                                            // Every osd branch applies the 16-character cut, so
                                            // the length requirement holds for each model and tag.
                                            osd_d = x3.InnerText.Substring(0, 16);
                                            clean(ref osd_d);
                                            if (u_check != "off") btn_osd1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_R3link")
                                        {
                                            osdLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "R3name")
                                        {
                                            osd = x3.InnerText.Substring(0, 16);
                                            clean(ref osd);
                                            if (u_check != "off") btn_osd2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "R3link")
                                        {
                                            osdLink = x3.InnerText;
                                        }
                                    }
                                }
                                else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                {
                                    XmlNodeList child1Node = x2.ChildNodes;

                                    foreach (XmlNode x3 in child1Node)
                                    {
                                        if (x3.Name == "default_name")
                                        {
                                            osd_d = x3.InnerText.Substring(0, 16);
                                            clean(ref osd_d);
                                            if (u_check != "off") btn_osd1.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "default_link")
                                        {
                                            osdLink_d = x3.InnerText;
                                        }
                                        else if (x3.Name == "name")
                                        {
                                            osd = x3.InnerText.Substring(0, 16);
                                            clean(ref osd);
                                            if (u_check != "off") btn_osd2.Content = x3.Attributes["version"].Value;
                                        }
                                        else if (x3.Name == "link")
                                        {
                                            osdLink = x3.InnerText;
                                        }
                                    }
                                }

                            }

                            catch
                            {
                                // Failure code for osd.
                                UIntPtr user_return = new UIntPtr(1023u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - osd

                        else if (x2.Name == "bios")
                        {
                            try
                            {
                                // The whole bios category, including the RAID swap and the button
                                // labels, is skipped when u_check is "off". In that case none of
                                // the bios fields change.
                                if (u_check != "off")
                                {
                                    // Bios reads six kinds of child on each side: date, date2,
                                    // version, version2, ec and link. The version goes into the
                                    // button's Tag rather than into a field.
                                    if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r"))
                                    {
                                        XmlNodeList child1Node = x2.ChildNodes;

                                        foreach (XmlNode x3 in child1Node)
                                        {
                                            // Dates are stored raw, without clean, in bios_d and
                                            // bios. The suffix 2 dates go to bios2_d and bios2 for
                                            // use by the swap below.
                                            if (x3.Name == "default_Rdate")
                                            {
                                                bios_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "default_Rdate2")
                                            {
                                                bios2_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "default_Rversion")
                                            {
                                                // The Tag holds the version text and is also the
                                                // source of the label built at the end of this
                                                // category.
                                                btn_bios1.Tag = x3.InnerText;
                                                // Tag is typed object, so the text is copied into
                                                // clean_temp, cleaned by reference and written back.
                                                // clean_temp is shared scratch state, reused for
                                                // both buttons.
                                                clean_temp = btn_bios1.Tag.ToString(); clean(ref clean_temp); btn_bios1.Tag = clean_temp;
                                                // Keeps only the part after the last dot, when there
                                                // is one. For example, "AB.CD.123" has its last dot
                                                // at index 5, so Substring(6, 9 - 6) yields "123". A
                                                // trailing dot leaves an empty string, and text
                                                // without a dot is kept as cleaned.
                                                if (btn_bios1.Tag.ToString().Contains(".")) btn_bios1.Tag = btn_bios1.Tag.ToString().Substring(btn_bios1.Tag.ToString().LastIndexOf(".") + 1,
                                                    btn_bios1.Tag.ToString().Length - (btn_bios1.Tag.ToString().LastIndexOf(".") + 1));
                                            }
                                            else if (x3.Name == "default_Rversion2")
                                            {
                                                // The second version is cleaned but not cut at the
                                                // dot. It serves only as the replacement Tag and as
                                                // the source of the character tests in the RAID
                                                // swap.
                                                biostemp_d = x3.InnerText;
                                                clean(ref biostemp_d);
                                            }
                                            else if (x3.Name == "default_Rec")
                                            {
                                                // The EC text is stored raw and later appended to
                                                // the first button's label after " / ".
                                                ec_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "default_Rlink")
                                            {
                                                biosLink_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "Rdate")
                                            {
                                                bios = x3.InnerText;
                                            }
                                            else if (x3.Name == "Rdate2")
                                            {
                                                bios2 = x3.InnerText;
                                            }
                                            else if (x3.Name == "Rversion")
                                            {
                                                // The current version gets the same clean-and-cut
                                                // treatment, in btn_bios2.Tag.
                                                btn_bios2.Tag = x3.InnerText;
                                                clean_temp = btn_bios2.Tag.ToString(); clean(ref clean_temp); btn_bios2.Tag = clean_temp;
                                                if (btn_bios2.Tag.ToString().Contains(".")) btn_bios2.Tag = btn_bios2.Tag.ToString().Substring(btn_bios2.Tag.ToString().LastIndexOf(".") + 1,
                                                    btn_bios2.Tag.ToString().Length - (btn_bios2.Tag.ToString().LastIndexOf(".") + 1));
                                            }
                                            else if (x3.Name == "Rversion2")
                                            {
                                                // biostemp is the value whose characters decide the
                                                // RAID swap below, so a file without this child
                                                // leaves the value from an earlier call, or null, in
                                                // place.
                                                biostemp = x3.InnerText;
                                                clean(ref biostemp);
                                            }
                                            else if (x3.Name == "Rec")
                                            {
                                                // The current EC text is stored raw for the second
                                                // button's label.
                                                ec = x3.InnerText;
                                            }
                                            else if (x3.Name == "Rlink")
                                            {
                                                biosLink = x3.InnerText;
                                            }
                                        }

                                    }
                                    else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "r3") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "r3"))
                                    {
                                        // The r3 pair for both models reads the same six kinds of
                                        // child with R3-prefixed names, with the same dot cutting
                                        // on the versions.
                                        XmlNodeList child1Node = x2.ChildNodes;

                                        foreach (XmlNode x3 in child1Node)
                                        {
                                            if (x3.Name == "default_R3date")
                                            {
                                                bios_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "default_R3date2")
                                            {
                                                bios2_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "default_R3version")
                                            {
                                                btn_bios1.Tag = x3.InnerText;
                                                clean_temp = btn_bios1.Tag.ToString(); clean(ref clean_temp); btn_bios1.Tag = clean_temp;
                                                if (btn_bios1.Tag.ToString().Contains(".")) btn_bios1.Tag = btn_bios1.Tag.ToString().Substring(btn_bios1.Tag.ToString().LastIndexOf(".") + 1,
                                                    btn_bios1.Tag.ToString().Length - (btn_bios1.Tag.ToString().LastIndexOf(".") + 1));
                                            }
                                            else if (x3.Name == "default_R3version2")
                                            {
                                                biostemp_d = x3.InnerText;
                                                clean(ref biostemp_d);
                                            }
                                            else if (x3.Name == "default_R3ec")
                                            {
                                                ec_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "default_R3link")
                                            {
                                                biosLink_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "R3date")
                                            {
                                                bios = x3.InnerText;
                                            }
                                            else if (x3.Name == "R3date2")
                                            {
                                                bios2 = x3.InnerText;
                                            }
                                            else if (x3.Name == "R3version")
                                            {
                                                btn_bios2.Tag = x3.InnerText;
                                                clean_temp = btn_bios2.Tag.ToString(); clean(ref clean_temp); btn_bios2.Tag = clean_temp;
                                                if (btn_bios2.Tag.ToString().Contains(".")) btn_bios2.Tag = btn_bios2.Tag.ToString().Substring(btn_bios2.Tag.ToString().LastIndexOf(".") + 1,
                                                    btn_bios2.Tag.ToString().Length - (btn_bios2.Tag.ToString().LastIndexOf(".") + 1));
                                            }
                                            else if (x3.Name == "R3version2")
                                            {
                                                biostemp = x3.InnerText;
                                                clean(ref biostemp);
                                            }
                                            else if (x3.Name == "R3ec")
                                            {
                                                ec = x3.InnerText;
                                            }
                                            else if (x3.Name == "R3link")
                                            {
                                                biosLink = x3.InnerText;
                                            }
                                        }
                                    }
                                    else if ((modellabel.Content.ToString() == "X7" && modellabel.Tag.ToString() == "nr") || (modellabel.Content.ToString() == "X3" && modellabel.Tag.ToString() == "nr"))
                                    {
                                        // The nr pair for both models uses unprefixed names, such
                                        // as date, version2 and ec.
                                        XmlNodeList child1Node = x2.ChildNodes;

                                        foreach (XmlNode x3 in child1Node)
                                        {
                                            if (x3.Name == "default_date")
                                            {
                                                bios_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "default_date2")
                                            {
                                                bios2_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "default_version")
                                            {
                                                btn_bios1.Tag = x3.InnerText;
                                                clean_temp = btn_bios1.Tag.ToString(); clean(ref clean_temp); btn_bios1.Tag = clean_temp;
                                                if (btn_bios1.Tag.ToString().Contains(".")) btn_bios1.Tag = btn_bios1.Tag.ToString().Substring(btn_bios1.Tag.ToString().LastIndexOf(".") + 1,
                                                    btn_bios1.Tag.ToString().Length - (btn_bios1.Tag.ToString().LastIndexOf(".") + 1));
                                            }
                                            else if (x3.Name == "default_version2")
                                            {
                                                biostemp_d = x3.InnerText;
                                                clean(ref biostemp_d);
                                            }
                                            else if (x3.Name == "default_ec")
                                            {
                                                ec_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "default_link")
                                            {
                                                biosLink_d = x3.InnerText;
                                            }
                                            else if (x3.Name == "date")
                                            {
                                                bios = x3.InnerText;
                                            }
                                            else if (x3.Name == "date2")
                                            {
                                                bios2 = x3.InnerText;
                                            }
                                            else if (x3.Name == "version")
                                            {
                                                btn_bios2.Tag = x3.InnerText;
                                                clean_temp = btn_bios2.Tag.ToString(); clean(ref clean_temp); btn_bios2.Tag = clean_temp;
                                                if (btn_bios2.Tag.ToString().Contains(".")) btn_bios2.Tag = btn_bios2.Tag.ToString().Substring(btn_bios2.Tag.ToString().LastIndexOf(".") + 1,
                                                    btn_bios2.Tag.ToString().Length - (btn_bios2.Tag.ToString().LastIndexOf(".") + 1));
                                            }
                                            else if (x3.Name == "version2")
                                            {
                                                biostemp = x3.InnerText;
                                                clean(ref biostemp);
                                            }
                                            else if (x3.Name == "ec")
                                            {
                                                ec = x3.InnerText;
                                            }
                                            else if (x3.Name == "link")
                                            {
                                                biosLink = x3.InnerText;
                                            }
                                        }
                                    }

                                    // When raid_exist is set, biostemp decides whether the suffix
                                    // 2 values replace the primary ones. This test runs even when
                                    // no branch above matched the pair, so a null biostemp throws
                                    // here and the category ends in the catch before any label is
                                    // set.
                                    if (raid_exist)
                                    {
                                        // Tests the last character. For example, "XY12R" has
                                        // length 5, so Substring(4, 1) is "R", and both Tags and
                                        // both dates are replaced by the suffix 2 values. The
                                        // replacement Tags are the cleaned texts, without the dot
                                        // cutting applied to the primary versions.
                                        if (biostemp.Substring(biostemp.Length - 1, 1) == "R")
                                        {
                                            btn_bios1.Tag = biostemp_d;
                                            bios_d = bios2_d;
                                            btn_bios2.Tag = biostemp;
                                            bios = bios2;
                                        }

                                        // A second, independent test on the character at index 1;
                                        // for example, "1C99" gives "C". If both tests pass, the
                                        // same assignments run twice with no further effect. A
                                        // biostemp shorter than two characters makes this
                                        // Substring throw.
                                        if (biostemp.Substring(1, 1) == "C" || biostemp.Substring(1, 1) == "D")
                                        {
                                            btn_bios1.Tag = biostemp_d;
                                            bios_d = bios2_d;
                                            btn_bios2.Tag = biostemp;
                                            bios = bios2;
                                        }
                                    }




                                    // The labels are built only now, after the optional swap, so
                                    // they show the final Tags. ec_d and ec are never swapped, so
                                    // the EC part always comes from the primary entries. For
                                    // example, Tag "123" and ec_d "E1" give "123 / E1". A null Tag
                                    // makes ToString throw into the catch.
                                    btn_bios1.Content = btn_bios1.Tag.ToString() + " / " + ec_d; //显示驱动版本
                                    btn_bios2.Content = btn_bios2.Tag.ToString() + " / " + ec; //显示驱动版本


                                }
                            }
                            catch
                            {
                                // Failure code for bios. Because the labels are set last, a
                                // failure anywhere in this category leaves both bios buttons
                                // showing their earlier Content.
                                UIntPtr user_return = new UIntPtr(1024u);
                                SendMessage(HWND_BROADCAST, MSG_SHOW, user_return, IntPtr.Zero);
                            }
                        } // end of driver - bios


                    } // -------- 分界线 -----
                }// end of OSbit
                
            } // end of foreach - XmlNode x1 in myadName ( 型号OS )

        }  // 各项参数赋值 (从XML中读取数据)
    }
}
