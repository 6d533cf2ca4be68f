/*
 * Turns the route editor's controls into a name-to-value map for saving, and handles the editing
 * events of the main form. RecoverParamInputValues picks the controls for one route type. It
 * passes each one through GetValueFromTextBox, GetValueFromCheckBox, GetValueFromComboBox or a
 * packing helper, and each helper adds the same key to both the dictionary and the ordered name
 * list. Router settings take a separate path: ShowRouterData fills the router controls from
 * Program.rM, and SaveRouterValues packs them into a PCRouter and writes it back. Change handlers
 * set the shared changed flag and enable the save button for the mode chosen by Program.UseMF. Tab
 * switching and adding a route check that flag, offer to save first, then clear it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Reflection;
using Microsoft.Win32;

namespace TransportParam_2_0
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Записывает в коллекцию параметров введённые данные
        /// </summary>
        /// <param name="paramlist"> Коллекция параметров для записи в реестр </param>
        /// <param name="t"> Тип маршрута </param>
        /// <returns> Код возврата. 0 - успешно, 1 - ошибка </returns>
        private int RecoverParamInputValues(Dictionary<string, object> paramlist, int t, List<string> names)
        {
            // Any exception from the helpers, from the direct Convert.ToInt32 calls below, or from
            // Dictionary.Add on a key that is already present ends in the catch and returns 1.
            // Entries added before the failure stay in paramlist and names, so the caller should
            // not use them when 1 comes back.
            try
            {
                // The description is read only in PC mode; in mainframe mode paramlist gets no
                // Description key.
                if (!Program.UseMF)
                {
                    GetValueFromTextBox(paramlist, textBox_RouteDescription, "Description", false, names);
                }
                // Each case reads the control set of one route type's editor. Every case that runs
                // to the end stores RemCall as the integer 1 or 0, because isboolean is passed as
                // false.
                switch (t)
                {

                    case 0:
                        GetValueFromTextBox(paramlist, Path0, "Path", false, names);
                        GetValueFromCheckBox(paramlist, RemCall0, "RemCall", names, false);
                        break;
                    case 1:
                        GetValueFromTextBox(paramlist, Path1, "Path", false, names);
                        GetValueFromTextBox(paramlist, Recfm1, "recfm", false, names);
                        // An empty lrecl adds no key at all, unlike an integer field passed
                        // through GetValueFromTextBox, which adds the key with a null value.
                        // "40000" shows the message and returns 1. "abc" makes Convert.ToInt32
                        // throw FormatException, which the outer catch turns into 1 with no
                        // message.
                        if (!lrecl1.Text.Equals(""))
                        {
                            if (Convert.ToInt32(lrecl1.Text) <= 32000) GetValueFromTextBox(paramlist, lrecl1, "lrecl", true, names);
                            else 
                            {
                                MessageBox.Show("Lrecl должен быть меньше 32000!");
                                return 1;
                            }
                        }
                        // Same rule as lrecl. A value above 32000 stops the whole read here,
                        // before AdditionalParams and RemCall are added.
                        if (!Blksize1.Text.Equals(""))
                        {
                            if (Convert.ToInt32(Blksize1.Text) <= 32000) GetValueFromTextBox(paramlist, Blksize1, "Blksize", true, names);
                            else
                            {
                                MessageBox.Show("Blksize должен быть меньше 32000!");
                                return 1;
                            }
                        }
                        GetValueFromTextBox(paramlist, AddParams1, "AdditionalParams", false, names);
                        GetValueFromCheckBox(paramlist, RemCall1, "RemCall", names, false);
                        break;
                    case 2:
                        GetValueFromTextBox(paramlist, Path2, "Path", false, names);
                        // MQSType is stored as the combo box index, not its text, so the order of
                        // the items in MQSType2 defines the stored numbers.
                        GetValueFromComboBox(paramlist, MQSType2, "MQSType", true, names);
                        GetValueFromTextBox(paramlist, ConnectionName2, "ConnectionName", false, names);
                        GetValueFromTextBox(paramlist, QueueManager2, "QueueManager", false, names);
                        GetValueFromTextBox(paramlist, ChannelName2, "ChannelName", false, names);
                        GetValueFromTextBox(paramlist, PutQueue2, "PutQueue", false, names);
                        GetValueFromTextBox(paramlist, GetQueue2, "GetQueue", false, names);
                        // WaitInterval is left out entirely when empty, so no null value is
                        // written for it on this route type.
                        if (!WaitInterval2.Text.Equals(""))
                            GetValueFromTextBox(paramlist, WaitInterval2, "WaitInterval", true, names);
                        GetValueFromTextBox(paramlist, Format2, "Format", false, names);
                        GetValueFromCheckBox(paramlist, RemCall2, "RemCall", names, false);
                        GetTransportType(paramlist, "MQTransportType", names);
                        GetValueFromTextBox(paramlist, LocalCodeTable2, "LocalCodeTable", true, names);
                        GetValueFromTextBox(paramlist, RemoteCodeTable2, "RemoteCodeTable", true, names);
                        break;
                    case 3:
                        GetValueFromCheckBox(paramlist, RemCall3, "RemCall", names, false);
                        // The hive check runs only in PC mode with a non-empty path; otherwise
                        // Path is copied as typed.
                        if (!(Program.UseMF || Path3.Text == ""))
                        {
                            bool flag = false;
                            // Each pattern is anchored at the start and matched case-sensitively.
                            // "HKEY_LOCAL_MACHINE\Software\X" passes, while "Software\X" or a
                            // lower-case hive name fails. No hive name is a prefix of another, so
                            // at most one pattern matches and Path is added only once, which
                            // Dictionary.Add requires.
                            List<string> keyList = new List<string> { "^HKEY_CLASSES_ROOT", "^HKEY_LOCAL_MACHINE", "^HKEY_CURRENT_USER", "^HKEY_USERS", "^HKEY_CURRENT_CONFIG"};
                            foreach (string key in keyList)
                            {
                                if (new Regex(key).IsMatch(Path3.Text))
                                {
                                    GetValueFromTextBox(paramlist, Path3, "Path", false, names);
                                    flag = true;
                                }
                            }
                            // Returning 1 here leaves RemCall already in paramlist and NodeID
                            // unread.
                            if (!flag)
                            {
                                MessageBox.Show("Путь некорректен с точки зрения реестра! Сохранение этого параметра может привести к некорректной работе маршрута.");
                                return 1;
                            }
                        }
                        else GetValueFromTextBox(paramlist, Path3, "Path", false, names);
                        // NodeID is taken from the text box that UpdateNode3_Click fills from the
                        // registry.
                        GetValueFromTextBox(paramlist, NodeIDVal3, "NodeID", false, names);
                        break;
                    case 4:
                        GetValueFromTextBox(paramlist, Path4, "Path", false, names);
                        GetValueFromTextBox(paramlist, WaitInterval4, "WaitInterval", true, names);
                        GetValueFromCheckBox(paramlist, RemCall4, "RemCall", names, false);
                        break;
                    case 5:
                        GetValueFromTextBox(paramlist, DatasetName, "DatasetName", false, names);
                        GetValueFromTextBox(paramlist, Volser5, "Volser", false, names);
                        GetValueFromTextBox(paramlist, Recfm5, "Recfm", false, names);
                        GetValueFromTextBox(paramlist, Lrecl5, "Lrecl", true, names);
                        GetValueFromTextBox(paramlist, Blksize5, "Blksize", true, names);
                        GetValueFromTextBox(paramlist, Primary5, "PrimaryUnitCount", true, names);
                        GetValueFromTextBox(paramlist, Secondary5, "SecondaryUnitCount", true, names);
                        GetValueFromTextBox(paramlist, AdditionalParams5, "AdditionalParams", false, names);
                        GetValueFromCheckBox(paramlist, RemCall5, "RemCall", names, false);
                        // Alcunit is 1 when cyl is checked and 0 otherwise. cyl_CheckedChanged and
                        // trk_CheckedChanged keep trk as the opposite of cyl, so 0 stands for trk.
                        if (cyl.Checked) 
                        { 
                            paramlist.Add("Alcunit", 1);
                            names.Add("Alcunit");
                        }
                        else 
                        { 
                            paramlist.Add("Alcunit", 0);
                            names.Add("Alcunit");
                        }
                        break;
                    case 16:
                        GetValueFromTextBox(paramlist, Path16, "Path", false, names);
                        GetValueFromTextBox(paramlist, DllName16, "DllName", false, names);
                        GetValueFromCheckBox(paramlist, RemCall16, "RemCall", names, false);
                        break;
                    case 2053:
                        GetValueFromTextBox(paramlist, Dllname2053, "DllName", false, names);
                        GetValueFromCheckBox(paramlist, LogEvents2053, "LogEvents", names, false);
                        GetValueFromTextBox(paramlist, LogName2053, "LogName", false, names);
                        GetValueFromCheckBox(paramlist, ShowMessages2053, "ShowMessages", names, false);
                        GetValueFromCheckBox(paramlist, AllowSounds, "PlaySound", names, false);
                        GetValueFromTextBox(paramlist, StartSound, "StartSound", false, names);
                        GetValueFromTextBox(paramlist, StopSound, "StopSound", false, names);
                        GetValueFromTextBox(paramlist, NotificationSound, "NotificationSound", false, names);
                        GetValueFromTextBox(paramlist, WarningSound, "WarningSound", false, names);
                        GetValueFromTextBox(paramlist, ErrorSound, "ErrorSound", false, names);
                        GetValueFromCheckBox(paramlist, RemCall2053, "RemCall", names, false);
                        break;
                    case 2054:
                        GetValueFromComboBox(paramlist, DllName2054, "DllName", false, names);
                        GetKeyUnitType(paramlist, Carrier2054, names);
                        // The order of this list sets the bit each box gets in GetOptionsValue:
                        // FormatIn 1, FormatOut 2, SignIn 4, SignOut 8.
                        List<CheckBox> chks = new List<CheckBox>();
                        chks.Add(FormatIn); chks.Add(FormatOut); chks.Add(SignIn); chks.Add(SignOut);
                        GetOptionsValue(paramlist, chks, names);
                        GetValueFromComboBox(paramlist, ArchiveIn, "ArchiveIn", false, names);
                        GetValueFromComboBox(paramlist, ArchiveOut, "ArchiveOut", false, names);
                        GetValueFromComboBox(paramlist, Trash, "Trash", false, names);
                        GetValueFromComboBox(paramlist, Path2054, "Path", false, names);
                        GetValueFromCheckBox(paramlist, RemCall2054, "RemCall", names, false);
                        break;
                    case 2055:
                        GetValueFromTextBox(paramlist, Path2055, "Path", false, names);
                        GetValueFromTextBox(paramlist, DllName2055, "DllName", false, names);
                        // The Options value comes from GetCryptOptions, not from check boxes as on
                        // the 2054 route.
                        names.Add("Options");
                        paramlist.Add("Options", GetCryptOptions());
                        GetValueFromCheckBox(paramlist, RemCall2055, "RemCall", names, false);
                        break;
                    case 2058:
                        GetValueFromTextBox(paramlist, DllName2058, "DllName", false, names);
                        GetValueFromCheckBox(paramlist, RemCall2058, "RemCall", names, false);
                        break;
                    case 2064:
                        GetValueFromTextBox(paramlist, Dllname2064, "DllName", false, names);
                        GetValueFromTextBox(paramlist, SubsysName2064, "SubsysName", false, names);
                        GetValueFromTextBox(paramlist, SchemaName2064, "SchemaName", false, names);
                        GetValueFromTextBox(paramlist, PlanName2064, "PlanName", false, names);
                        GetValueFromCheckBox(paramlist, RemCall2064, "RemCall", names, false);
                        break;
                    // Every type without its own case uses the generic DllName and RemCall
                    // controls. Only type 0x0811 also adds Schema.
                    default:
                        GetValueFromTextBox(paramlist, DllName999, "DllName", false, names);
                        GetValueFromCheckBox(paramlist, RemCall999, "RemCall", names, false);
                        if (t == 0x0811) GetValueFromTextBox(paramlist, Schema999, "Schema", false, names);
                        break;
                }
                return 0;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Считывает выбранный тип карриера
        /// </summary>
        /// <param name="paramlist"> Список параметров для записи в реестр </param>
        /// <param name="Carrier2054"> Combobox содержащий в себе тип карриера </param>
        /// <param name="names"> Список имен параметров для сохранения в реестр </param>
        private void GetValueFromCarrierType(Dictionary<string, object> paramlist, ComboBox Carrier2054, List<string> names)
        {
            // unitType stays 0 when nothing is selected (index -1) or when the index is beyond the
            // three known entries. Index 1 gives 8.
            int unitType = 0;
            switch (Carrier2054.SelectedIndex)
            {
                case 0: unitType = 4; break;
                case 1: unitType = 8; break;
                case 2: unitType = 16; break;
            }
            // The key is always added, even with value 0, so a later Add of KeyUnitType to the
            // same dictionary would throw.
            names.Add("KeyUnitType");
            paramlist.Add("KeyUnitType", unitType);
        }

        /// <summary>
        /// Добавляет в коллекцию параметров значения флагов модуля 2054
        /// </summary>
        /// <param name="paramlist"> Список параметров для записи в реестр </param>
        /// <param name="chks"> Список флагов из формы </param>
        /// <param name="names"> Список имен параметров для сохранения в реестр </param>
        private void GetOptionsValue(Dictionary<string, object> paramlist, List<CheckBox> chks, List<string> names)
        {
            // Each checked box adds its own bit. With FormatIn and SignIn checked the result is 1
            // + 4 = 5; with all four it is 15.
            int options = 0;
            if (chks[0].Checked) options += 1;
            if (chks[1].Checked) options += 2;
            if (chks[2].Checked) options += 4;
            if (chks[3].Checked) options += 8;
            names.Add("Options");
            paramlist.Add("Options", options);
        }

        /// <summary>
        /// Получает значение из CheckBox и добавляет его в список пар параметров
        /// </summary>
        /// <param name="pars"> Список параметров для записи в реестр </param>
        /// <param name="ch"> Выбранный флаг </param>
        /// <param name="paramname"> Имя парамера для записи </param>
        private void GetValueFromCheckBox(Dictionary<string, object> pars, CheckBox ch, string paramname, List<string> names, bool isboolean)
        {
            try
            {
                // With isboolean true the value is a bool. Every call in this document passes
                // false, so stored flags are the integers 1 and 0.
                if (isboolean)
                {
                    if (ch.Checked) 
                    {
                        pars.Add(paramname, true);
                        names.Add(paramname);
                    }
                    else
                    {
                        pars.Add(paramname, false);
                        names.Add(paramname);
                    }
                }
                else
                {
                    if (ch.Checked) 
                    {
                        pars.Add(paramname, 1);
                        names.Add(paramname);
                    }
                    else
                    {
                        pars.Add(paramname, 0);
                        names.Add(paramname);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only format and overflow errors show a message and are rethrown to the caller.
                // Other exceptions end here without being passed on.
                if (ex is FormatException || ex is OverflowException)
                {
                    MessageBox.Show("Введено некорректное значение параметра " + paramname + "!");
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Получает значение из ComboBox и добавляет его в список пар параметров
        /// </summary>
        /// <param name="pars"> Список параметров для записи в реестр</param>
        /// <param name="cb"> ComboBox текущего параметра</param>
        /// <param name="paramname"> Имя параметра в ComboBox</param>
        private void GetValueFromComboBox(Dictionary<string, object> pars, ComboBox cb, string paramname, bool isintval, List<string> names)
        {
            // The index is stored as is, so no selection gives -1.
            if (isintval)
            {
                pars.Add(paramname, cb.SelectedIndex);
                names.Add(paramname);
            }
            else
            {
                // The "Отключено" entry is written as a null value under the key; any other entry
                // is stored as the selected item object.
                if (cb.SelectedItem == "Отключено") pars.Add(paramname, null);
                else pars.Add(paramname, cb.SelectedItem);
                names.Add(paramname);
            }
        }

        /// <summary>
        /// Получает значение из TextBox и добавляет его в список пар параметров
        /// </summary>
        /// <param name="pars"> Список параметров для записи в реестр </param>
        /// <param name="tB"> текущий TextBox</param>
        /// <param name="paramname"> Имя параметра в TextBox</param>
        private void GetValueFromTextBox(Dictionary<string, object> pars, TextBox tB, string paramname, bool intval, List<string> names)
        {
            try
            {
                // Integer fields keep their key even when empty, with a null value. "120" becomes
                // 120. "12a" throws FormatException and "99999999999" throws OverflowException;
                // both show a message and are rethrown.
                if(intval)
                {
                    if (tB.Text.Equals("")) pars.Add(paramname, null);
                    else pars.Add(paramname, Convert.ToInt32(tB.Text));
                    names.Add(paramname);
                }
                else
                {
                    // Text fields are stored verbatim, including an empty string.
                    pars.Add(paramname, tB.Text);
                    names.Add(paramname);
                }
            }
            catch(Exception ex)
            {
                // Every exception is rethrown, so RecoverParamInputValues always sees the failure
                // and returns 1.
                if (ex is FormatException)
                {
                    MessageBox.Show("Введено некорректное значение параметра " + paramname + "! Это должно быть число, а не строка!");
                    throw ex;
                }
                else if (ex is OverflowException)
                {
                    MessageBox.Show("Вы указали слишком большое значение для параметра " + paramname + "!");
                    throw ex;
                }
                throw ex;
            }
        }

        private void toolStripMenuItem_Save_Click(object sender, EventArgs e)
        {
            SaveRoute(Program.UseMF);
        }

        /// <summary>
        /// Возвращает маршрут из коллекции по выбранным данным. name - Имя маршрута, t - его тип.
        /// </summary>
        public object GetRouteBySelection(string name, int t)
        {
            foreach(object route in Program.PCRouteCollection)
            {
                // The route's Name is read by reflection, and only the part after the last
                // backslash is compared. "Routes\Alpha" gives "Alpha"; a name without a backslash
                // is used whole, because LastIndexOf returns -1.
                string n = route.GetType().GetProperty("Name").GetValue(route, null).ToString();
                string name1 = n.Substring(n.LastIndexOf("\\") + 1);
                // The type number comes from the routeType field of the first custom attribute on
                // the route's class. This runs for every route, including PCUnknownTP, so every
                // class in the collection needs such an attribute or this line throws.
                Object at = route.GetType().GetCustomAttributes(false)[0].GetType().GetField("routeType").GetValue(route.GetType().GetCustomAttributes(false)[0]);
                int type;
                // PCUnknownTP routes take their type from the TransferType property instead of the
                // attribute value read above.
                if (route.GetType().Name.Equals("PCUnknownTP"))
                {
                    type = Convert.ToInt32(route.GetType().GetProperty("TransferType").GetValue(route, null));
                }
                else type = Convert.ToInt32(at);
                // The first route whose leaf name matches case-insensitively and whose type equals
                // t is returned. Null means no such route.
                if (name1.Equals(name, StringComparison.OrdinalIgnoreCase) && type == t)
                {
                    return route;
                }
            }
            return null;
        }
        // Перегрузка GetRouteBySelection
        public object GetRouteBySelection(string name)
        {
            // Unlike the overload above, the type is ignored. The first route with a matching leaf
            // name is returned, whatever its type.
            foreach (object route in Program.PCRouteCollection)
            {
                string n = route.GetType().GetProperty("Name").GetValue(route, null).ToString();
                string name1 = n.Substring(n.LastIndexOf("\\") + 1);
                if (name1.Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return route;
                }
            }
            return null;
        }

        private void toolStripMenuItem_Delete_Click(object sender, EventArgs e)
        {
            DeleteRoute();
        }

        /// <summary>
        /// Builds the four transport bytes of the router from its controls. Byte 0 holds the
        /// transport type index, and byte 3 holds the highest chosen protection level.
        /// </summary>
        private byte[] GetRouterTransportType()
        {
            // Bytes 1 and 2 stay zero. Convert.ToByte throws when nothing is selected (index -1);
            // SaveRouterValues catches that.
            byte[] transportType = new byte[4];
            transportType[0] = Convert.ToByte(RMQTransportType.SelectedIndex);
            // The checks go from Zip down to Auth, and only one value is written. The values add
            // bits step by step: 128 sets the top bit, 192 adds the next one and 224 the third.
            // The RAuth and RCrypt handlers allow RCrypt only with RAuth and RZip only with
            // RCrypt.
            if(RZip.Checked) transportType[3] = 224; 
            else if (RCrypt.Checked) transportType[3] = 192;
            else if (RAuth.Checked) transportType[3] = 128;
            return transportType;
        }

        private void toolStripMenuItem_Add_Click(object sender, EventArgs e)
        {
            // Pending edits are offered for saving first. On Yes the route is saved and the view
            // reloaded before the new route is created.
            if (changed)
            {
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show("Имеются несохраненные изменения в маршруте " + Program.RouteName + ". Желаете их сохранить?", "Несохраненные изменения", buttons);
                if(result == DialogResult.Yes)
                {
                    SaveRoute(Program.UseMF);
                    ShowData(Program.UseMF);
                }
            }
            // AddRoute runs whatever the answer, and changed is not cleared here.
            AddRoute(Program.UseMF);
        }

        private void SetSoundFile(TextBox tb)
        {
            // Only .wav files are offered.
            SoundDialog.Filter = "Файлы звуков|*.wav";
            SoundDialog.Title = "Выберите файл wav";
            // The field and the changed flag change only when the dialog is confirmed; cancelling
            // leaves both as they were.
            if(SoundDialog.ShowDialog() == DialogResult.OK)
            {
                tb.Text = SoundDialog.FileName;
                changed = true;
            }
        }

        private void button_WarningSound_Click(object sender, EventArgs e)
        {
            SetSoundFile(WarningSound);
        }

        private void button_ErrorSound_Click(object sender, EventArgs e)
        {
            SetSoundFile(ErrorSound);
        }

        private void button_StartSound_Click(object sender, EventArgs e)
        {
            SetSoundFile(StartSound);
        }

        private void button_StopSound_Click(object sender, EventArgs e)
        {
            SetSoundFile(StopSound);
        }

        private void button_NotificationSound_Click(object sender, EventArgs e)
        {
            SetSoundFile(NotificationSound);
        }

        private void AllowSounds_CheckedChanged(object sender, EventArgs e)
        {
            changed = true;
            button_SaveRouteSettings.Enabled = true;
            // The sound file fields inside panel1 can be edited only while sounds are allowed.
            if (AllowSounds.Checked) panel1.Enabled = true;
            else panel1.Enabled = false;
        }

        private void LogEvents2053_CheckedChanged(object sender, EventArgs e)
        {
            changed = true;
            // Checking the box fills in the "Application" log name. Unchecking it clears the name
            // and locks the box, so the 2053 route then saves an empty LogName.
            if(LogEvents2053.Checked)
            {
                LogName2053.ReadOnly = false;
                LogName2053.Text = "Application";
            }
            else
            {
                LogName2053.Text = "";
                LogName2053.ReadOnly = true;
            }
        }

        private void Auth2_CheckedChanged(object sender, EventArgs e)
        {
            changed = true;
            button_SaveMFRouteSettings.Enabled = true;
            button_SaveRouteSettings.Enabled = true;
            // Crypt2 is allowed only while Auth2 is checked. Unchecking Auth2 also unchecks
            // Crypt2, which raises Crypt2's CheckedChanged and can go on to clear Zip2.
            if (Auth2.Checked)
            {
                Crypt2.Enabled = true;
            }
            else
            {
                Crypt2.Checked = false;
                Crypt2.Enabled = false;
            }
        }

        private void Crypt2_CheckedChanged(object sender, EventArgs e)
        {
            changed = true;
            button_SaveMFRouteSettings.Enabled = true;
            button_SaveRouteSettings.Enabled = true;
            // Zip2 depends on Crypt2 the same way Crypt2 depends on Auth2.
            if (Crypt2.Checked)
            {
                Zip2.Enabled = true;
            }
            else
            {
                Zip2.Checked = false;
                Zip2.Enabled = false;
            }
        }

        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The grid is chosen by the current mode rather than taken from sender, so the click
            // acts on the grid of the active tab.
            DataGridView dgv = GetDataGrid(Program.UseMF);
            // Header clicks give RowIndex -1 and are ignored. A data row is selected on any
            // button, and the context menu opens only on a right click in access mode.
            if (e.RowIndex >=0)
            {
                dgv.Rows[e.RowIndex].Selected = true;
                if (e.Button == MouseButtons.Right && AcsessMode)
                {
                    contextRoutePC.Show(Cursor.Position);
                }
            }
        }

        private DataGridView GetDataGrid(bool mf)
        {
            if (mf) return dataGridView2;
            else return dataGridView1;
        }

        private void UpdateNode3_Click(object sender, EventArgs e)
        {
            try
            {
                // The registry path is NodeID3's text and NodeIDName's text joined by a backslash.
                // Any failure, such as a missing value, clears the field instead of showing an
                // error.
                NodeIDVal3.Text = Program.rM.GetRegAuthData(NodeID3.Text + "\\" + NodeIDName.Text);
            }
            catch
            {
                NodeIDVal3.Text = "";
            }
        }

        private void SaveRouter_Click(object sender, EventArgs e)
        {
            SaveRouterValues();
        }

        private void SaveRouterValues()
        {
            try
            {
                // An empty field becomes null. A non-numeric one throws FormatException, which
                // lands in the catch below, and nothing is written.
                int? wait = GetIntValueFromText(RWaitInterval.Text);
                int? retry = GetIntValueFromText(RShortRetry.Text);
                int? retryinterv = GetIntValueFromText(RShortInterval.Text);
                int? LongRetry = GetIntValueFromText(RLongRetry.Text);
                int? LongInterval = GetIntValueFromText(RLongInterval.Text);
                // The optimized route name is stored with a leading ":". ShowRouterData strips
                // that first character when it reads the name back. A null SelectedItem throws
                // here and ends in the catch.
                PCRouter rt = new PCRouter(RChannelName.Text, RConnectionName.Text, RInputQueue.Text, RMQSType.SelectedIndex, GetRouterTransportType(), ":" + ROptimization.SelectedItem.ToString(), ROutputQueue.Text, RMQManager.Text, wait, retry, retryinterv, LongRetry, LongInterval);
                Program.rM.WriteRouterValues(rt);
                // The dirty flag is cleared only after WriteRouterValues returns without an
                // exception.
                changed = false;
                ApplicationLogRecord.SendLog(0, 13u, "Параметры маршрутизатора изменены");
            }
            catch (Exception ex)
            {
                ApplicationLogRecord.ShowErrorMessage(1, 3897688077u, "Ошибка сохранения", "Не удалось записать значения маршрутизатора в реестр! Проверьте корректность введенных Вами данных!");
                ApplicationLogRecord.SendLog(1, 3897688077u, "Не удалось изменить параметры маршрутизатора, так как " + ex.Message);
            }
        }

        private int? GetIntValueFromText(string invalue)
        {
            // Only the empty string maps to null; whitespace or letters reach Convert.ToInt32 and
            // throw.
            if (invalue.Equals("")) return null;
            else return Convert.ToInt32(invalue);
        }

        private bool IsRouteExists(string name)
        {
            // The foreach casts each item to PCUndefTP, so an item of another type throws
            // InvalidCastException. The name comparison is the same case-insensitive leaf match as
            // GetRouteBySelection.
            foreach (PCUndefTP a in Program.PCRouteCollection)
            {
                if (a.Name.Substring(a.Name.LastIndexOf("\\") + 1).Equals(name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void ShowRouterData()
        {
            try
            {
                // The list is rebuilt on each load so it matches the routes now in the registry,
                // followed by the extra "Отключено" entry.
                ROptimization.Items.Clear();
                string[] routes = Program.rM.GetListOfRoutes();
                for (int i = 0; i < routes.Length; i++)
                {
                    ROptimization.Items.Add(routes[i].Substring(routes[i].LastIndexOf("\\") + 1));
                }
                ROptimization.Items.Add("Отключено");
                // A missing OptimizedRoute value means optimization is off.
                if (Program.rM.GetRouterValue("OptimizedRoute") == null) ROptimization.SelectedItem = "Отключено";
                else
                {
                    // Remove(0, 1) drops the leading ":" that SaveRouterValues adds. ":Alpha"
                    // becomes "Alpha".
                    string opr = Program.rM.GetRouterValue("OptimizedRoute").ToString().Remove(0, 1);
                    // Each non-matching route sets "Отключено" until a match sets the route and
                    // breaks. If no route matches, "Отключено" stays selected.
                    for (int i = 0; i < routes.Length; i++)
                    {
                        if (routes[i].Substring(routes[i].LastIndexOf("\\") + 1).Equals(opr, StringComparison.OrdinalIgnoreCase))
                        {
                            ROptimization.SelectedItem = routes[i].Substring(routes[i].LastIndexOf("\\") + 1);
                            break;
                        }
                        else ROptimization.SelectedItem = "Отключено";
                    }
                }
                // MQSType defaults to the first entry when absent.
                if (Program.rM.GetRouterValue("MQSType") != null) RMQSType.SelectedIndex = Convert.ToInt32(Program.rM.GetRouterValue("MQSType"));
                else RMQSType.SelectedIndex = 0;
                // Missing values leave the existing text in place rather than clearing it.
                if (Program.rM.GetRouterValue("QueueManager") != null) RMQManager.Text = Program.rM.GetRouterValue("QueueManager").ToString();
                if (Program.rM.GetRouterValue("InputQueue") != null) RInputQueue.Text = Program.rM.GetRouterValue("InputQueue").ToString();
                if (Program.rM.GetRouterValue("OutputQueue") != null) ROutputQueue.Text = Program.rM.GetRouterValue("OutputQueue").ToString();
                if (Program.rM.GetRouterValue("ChannelName") != null) RChannelName.Text = Program.rM.GetRouterValue("ChannelName").ToString();
                if (Program.rM.GetRouterValue("ConnectionName") != null) RConnectionName.Text = Program.rM.GetRouterValue("ConnectionName").ToString();
                if (Program.rM.GetRouterValue("WaitInterval") != null) RWaitInterval.Text = Program.rM.GetRouterValue("WaitInterval").ToString();
                if (Program.rM.GetRouterValue("ShortRetryCount") != null) RShortRetry.Text = Program.rM.GetRouterValue("ShortRetryCount").ToString();
                if (Program.rM.GetRouterValue("ShortRetryInterval") != null) RShortInterval.Text = Program.rM.GetRouterValue("ShortRetryInterval").ToString();
                if (Program.rM.GetRouterValue("LongRetryCount") != null) RLongRetry.Text = Program.rM.GetRouterValue("LongRetryCount").ToString();
                if (Program.rM.GetRouterValue("LongRetryInterval") != null) RLongInterval.Text = Program.rM.GetRouterValue("LongRetryInterval").ToString();
                if (Program.rM.GetRouterValue("MQTransportType") != null)
                {
                    // The stored value must be a byte array; anything else throws
                    // InvalidCastException and ends in the catch.
                    FillTransportType(RMQTransportType, RAuth, RCrypt, RZip, (byte[])Program.rM.GetRouterValue("MQTransportType"));
                }
                else RMQTransportType.SelectedIndex = 0;

                // The values just loaded count as unchanged, so leaving the tab does not prompt to
                // save them.
                changed = false;
            }
            catch (Exception ex)
            {
                ApplicationLogRecord.ShowErrorMessage(2, 3897688078u, "Ошибка чтения данных", "Не удалось прочесть и загрузить один или несколько параметров маршрутизатора.");
                ApplicationLogRecord.SendLog(2, 3897688078u, "Не удалось загрузить параметры маршрутизатора, так как " + ex.Message);
            }
        }

        private void RAuth_CheckedChanged(object sender, EventArgs e)
        {
            // Same chain as Auth2 and Crypt2 on the route editor: RCrypt needs RAuth and RZip
            // needs RCrypt. This keeps byte 3 of GetRouterTransportType at one of 0, 128, 192 or
            // 224. Unlike those handlers, these do not set changed.
            if (RAuth.Checked) RCrypt.Enabled = true;
            else
            {
                RCrypt.Enabled = false;
                RCrypt.Checked = false;
            }
        }

        private void RCrypt_CheckedChanged(object sender, EventArgs e)
        {
            if (RCrypt.Checked) RZip.Enabled = true;
            else
            {
                RZip.Enabled = false;
                RZip.Checked = false;
            }
        }

        private void MQSType2_SelectedIndexChanged(object sender, EventArgs e)
        {
            changed = true; 
            if (Program.UseMF) button_SaveMFRouteSettings.Enabled = true;
            else button_SaveRouteSettings.Enabled = true;
            // Only index 0 enables the transport and protection controls. Crypt2 and Zip2 come
            // back only if the box they depend on is still checked. Other indices disable all four
            // but keep their checked state.
            if (MQSType2.SelectedIndex == 0)
            {
                TransportType2.Enabled = true;
                Auth2.Enabled = true;
                if (Auth2.Checked) Crypt2.Enabled = true;
                if (Crypt2.Checked) Zip2.Enabled = true;
            }
            else
            {
                TransportType2.Enabled = false;
                Auth2.Enabled = false;
                Crypt2.Enabled = false;
                Zip2.Enabled = false;
            }
        }

        private void SignChanged(object sender, EventArgs e)
        {
            changed = true;
            if (Program.UseMF) button_SaveMFRouteSettings.Enabled = true;
            else button_SaveRouteSettings.Enabled = true;
            // SignIn follows FormatIn and SignOut follows FormatOut. Clearing a Format box also
            // clears its Sign box, so GetOptionsValue gets 4 only together with 1, and 8 only
            // together with 2.
            if (FormatIn.Checked) SignIn.Enabled = true;
            else
            {
                SignIn.Checked = false;
                SignIn.Enabled = false;
            }
            if (FormatOut.Checked) SignOut.Enabled = true;
            else
            {
                SignOut.Checked = false;
                SignOut.Enabled = false;
            }
        }

        /// <summary>
        /// Shared change handler: marks the route dirty and enables the save button of the active
        /// mode.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            changed = true;
            if (Program.UseMF) button_SaveMFRouteSettings.Enabled = true;
            else button_SaveRouteSettings.Enabled = true;
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // The shared buffer is cleared on every tab change.
            Program.buffer = null;
            DialogResult result;
            // The branch depends on the current SelectedIndex and the target e.TabPageIndex. Each
            // path asks about unsaved changes where it can, then sets Program.UseMF, which chooses
            // the grid and save button used by the other methods.
            if (tabControl1.SelectedIndex == 0)
            {
                if (e.TabPageIndex == 1)
                {
                    // With pending changes the user can save them through SaveRouterValues. In
                    // both outcomes the route groups and PC tab controls are rebuilt in PC mode.
                    if (changed)
                    {
                        Program.UseMF = false;
                        MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                        result = MessageBox.Show("Имеются несохраненные изменения в настройках маршрутизатора. Желаете их сохранить?", "Несохранённые изменения", buttons);
                        if (result == DialogResult.Yes)
                        {
                            SaveRouterValues();
                        }
                        SetRouteGroups();
                        Program.UseMF = false;
                        SetPCTabControl();
                    }
                    else
                    {
                        SetForm(AcsessMode);
                        SetRouteGroups();
                        Program.UseMF = false;
                        SetPCTabControl();
                    }
                }
                else if (e.TabPageIndex == 2)
                {
                    // On Yes the mainframe routes are saved. No route groups or tab controls are
                    // rebuilt here.
                    if (changed)
                    {
                        Program.UseMF = false;
                        MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                        result = MessageBox.Show("Имеются несохраненные изменения в настройках маршрутов ЦВК. Желаете их сохранить?", "Несохранённые изменения", buttons);
                        if (result == DialogResult.Yes)
                        {
                            SaveRoute(true);
                        }
                    }
                }
                else
                {
                    SetRouteGroups();
                    Program.UseMF = false;
                    SetPCTabControl();
                }
                // The flag is cleared whatever the user answered, so unsaved edits are dropped
                // after the prompt.
                changed = false;
            }
            else if (tabControl1.SelectedIndex == 1)
            {
                // Without access mode every control on tab 1 is disabled.
                if (!AcsessMode)
                {
                    foreach (Control c in tabControl1.TabPages[1].Controls)
                    {
                        c.Enabled = false;
                    }
                }
                if (changed)
                {
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    result = MessageBox.Show("Имеются несохраненные изменения в маршруте " + Program.RouteName + ". Желаете их сохранить?", "Несохранённые изменения", buttons);
                    if (result == DialogResult.Yes)
                    {
                        SaveRoute(Program.UseMF);
                    }
                    // Router data is reloaded on both paths, replacing whatever the router
                    // controls held.
                    ShowRouterData();
                }
                else ShowRouterData();
                changed = false;
            }
            else
            {
                // This branch asks about router or PC changes depending on the target tab, then
                // always switches to mainframe mode and rebuilds its controls.
                if (e.TabPageIndex == 1)
                {
                    if (changed)
                    {
                        Program.UseMF = false;
                        MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                        result = MessageBox.Show("Имеются несохраненные изменения в настройках маршрутизатора. Желаете их сохранить?", "Несохранённые изменения", buttons);
                        if (result == DialogResult.Yes)
                        {
                            SaveRouterValues();
                        }
                    }
                }
                else if (e.TabPageIndex == 0)
                {
                    if (changed)
                    {
                        Program.UseMF = false;
                        MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                        result = MessageBox.Show("Имеются несохраненные изменения в настройках маршрутов ПК. Желаете их сохранить?", "Несохранённые изменения", buttons);
                        if (result == DialogResult.Yes)
                        {
                            SaveRoute(false);
                        }
                    }
                }
                SetForm(AcsessMode);
                SetRouteGroups();
                Program.UseMF = true;
                SetMFTabControl();
                changed = false;
            }
            
        }

        private void cyl_CheckedChanged(object sender, EventArgs e)
        {
            // cyl and trk are kept opposite. Setting the other box's Checked raises its handler
            // only when the value really changes, so the two handlers stop after one round:
            // checking cyl clears trk, whose handler then sets cyl to true, which is already set.
            if (cyl.Checked) trk.Checked = false;
            else trk.Checked = true;
            changed = true;
            button_SaveMFRouteSettings.Enabled = true;
        }

        private void TB_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every key is blocked unless it is a digit or a control character such as Backspace,
            // so integer fields accept typed digits only.
            e.Handled = true;
            if ((char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar))) e.Handled = false;
        }

        private void trk_CheckedChanged(object sender, EventArgs e)
        {
            if (trk.Checked) cyl.Checked = false;
            else cyl.Checked = true;
            changed = true;
            button_SaveMFRouteSettings.Enabled = true;
        }
    }
}
