using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SoldaNex.DB;
using SoldaNex.MainApp;
using SoldaNex.TypeLib;

namespace SoldaNex.Tests.MainApp
{
    /// <summary>The MainApp's settings pointed at a folder of its own (a copy of the built assis.mdb and of
    /// the column settings, the shop template, config, plugin and temp folders), as its .config file would point them; and a
    /// driver that answers the modal dialogs a module opens.</summary>
    public static class MainAppEnv
    {
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "sn_mainapp_" + Guid.NewGuid().ToString("N"));

        static MainAppEnv()
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Dir);
            File.Copy(Path.Combine(baseDir, "assis.mdb"), Path.Combine(Dir, "assis.mdb"));
            File.Copy(Path.Combine(baseDir, "config", "dataConfig.xml"), Path.Combine(Dir, "dataConfig.xml"));
            File.WriteAllText(Path.Combine(Dir, "SoldaNex.MainApp.exe.config"), "<configuration><appSettings>"
                + "<add key='AssisDataFile' value='" + Path.Combine(Dir, "assis.mdb") + "'/>"
                + "<add key='ShopDataTemplateDir' value='" + Path.Combine(baseDir, "template") + "'/>"
                + "<add key='ShopDataDir' value='" + Path.Combine(Dir, "shop") + "'/>"
                + "<add key='ConfigPath' value='" + Path.Combine(baseDir, "config") + "'/>"
                + "<add key='DataConfigFile' value='" + Path.Combine(Dir, "dataConfig.xml") + "'/>"
                + "<add key='AssisPluginDir' value='" + Path.Combine(Dir, "plugin") + "'/>"
                + "<add key='AssisTempDir' value='" + Path.Combine(Dir, "temp") + "'/>"
                + "<add key='ClientStatUrl' value='http://127.0.0.1:8048/class.client.php'/>"
                + "</appSettings></configuration>");
            typeof(SysConfig).GetField("appConfig", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new AppConfig(Path.Combine(Dir, "SoldaNex.MainApp.exe.config")));
        }

        /// <summary>A new shop in assis.mdb.</summary>
        public static int NewShop(string name)
        {
            AssisDB db = DataManager.ADM.DataProvider.GetAllShopConfig();
            AssisDB.ShopRow shop = (AssisDB.ShopRow)db.Shop.NewRow();
            shop.ShopName = name;
            shop["ShopType"] = (int)ShopTypes.Beldevan;
            shop["TimeZone"] = 8;
            db.Shop.Rows.Add(shop);
            DataManager.ADM.DataProvider.UpdateShopConfig(db);
            return shop.ShopID;
        }

        /// <summary>The module of that type on one of the main window's tabs, that tab chosen.</summary>
        public static T Module<T>(MainForm form) where T : Control
        {
            TabControl tabs = (TabControl)Find(form, "tabModules");
            foreach (TabPage page in tabs.TabPages)
            {
                if (page.Controls.Count > 0 && page.Controls[0] is T)
                {
                    tabs.SelectedTab = page;
                    return (T)page.Controls[0];
                }
            }
            return null;
        }

        public static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        /// <summary>Runs a handler of the module (a button's click) while each modal dialog it opens is
        /// answered by the next of the answers (cancelled when none is left); returns the dialogs.</summary>
        public static ArrayList Click(object module, string handler, params Action<Form>[] answers)
        {
            return Answering(delegate
            {
                module.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(module, new object[] { module, EventArgs.Empty });
            }, answers);
        }

        /// <summary>Pumps the UI (at most 60 s) until done, e.g. until a module's task has ended, with the
        /// dialogs answered as in Click; returns the dialogs.</summary>
        public static ArrayList WaitFor(Func<bool> done, params Action<Form>[] answers)
        {
            return Answering(delegate
            {
                DateTime end = DateTime.Now.AddSeconds(60);
                while (!done() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
            }, answers);
        }

        private static ArrayList Answering(Action run, Action<Form>[] answers)
        {
            ArrayList seen = new ArrayList();
            Timer timer = new Timer();
            timer.Interval = 50;
            Form last = null;
            ArrayList open = new ArrayList(Application.OpenForms); // a dialog the handler runs in is not answered here
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Modal && f != last && f.Visible && !open.Contains(f))
                    {
                        last = f;
                        seen.Add(f);
                        if (seen.Count <= answers.Length)
                            answers[seen.Count - 1](f);
                        else
                            f.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                run();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return seen;
        }

        /// <summary>The message each answered message box showed.</summary>
        public static object[] Texts(ArrayList dialogs)
        {
            ArrayList texts = new ArrayList();
            foreach (Form f in dialogs)
                texts.Add(Message(f));
            return texts.ToArray();
        }

        private static string Message(Control c)
        {
            foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (field.Name == "msgbox_text")
                    return (string)field.GetValue(c);
            }
            return c.Text;
        }

        /// <summary>An answer that closes a message box (or any dialog) with that result.</summary>
        public static Action<Form> Answer(DialogResult result)
        {
            return delegate(Form f) { f.DialogResult = result; };
        }

        /// <summary>An answer that fills an edit dialog's fields by column name and confirms it.</summary>
        public static Action<Form> Fill(params string[] columnsAndValues)
        {
            return delegate(Form f)
            {
                for (int i = 0; i < columnsAndValues.Length; i += 2)
                {
                    Control c = Find(f, columnsAndValues[i]);
                    if (c is CheckBox)
                        ((CheckBox)c).Checked = columnsAndValues[i + 1] == "1";
                    else
                        c.Text = columnsAndValues[i + 1];
                }
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        /// <summary>An answer that picks a file in an open file dialog.</summary>
        public static Action<Form> PickFile(string file)
        {
            return delegate(Form f)
            {
                foreach (Control c in f.Controls)
                {
                    if (c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList)
                        c.Text = file;
                }
                ((Button)f.AcceptButton).PerformClick();
            };
        }
    }
}
