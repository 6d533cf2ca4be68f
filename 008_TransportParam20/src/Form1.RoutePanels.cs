/*
 * Fills the route-settings panels of the main form from an untyped route object through
 * reflection. It also converts a few packed values (crypt options, key unit type, the four-byte
 * transport value) to and from check boxes and combo boxes, and handles copying, pasting and
 * saving routes. Each SetRouteN method reads named properties off the route object, so a property
 * missing on that object makes GetProperty return null and the call throws NullReferenceException.
 * Saving goes the other way: RecoverParamInputValues collects names and values from the controls,
 * and SaveRoute writes them back through property setters. The route is then sent through
 * Program.RemM.SendToMF when Program.UseMF is set, and to the registry through Program.rM
 * otherwise. Shared state is Program.RouteName, Program.RouteType, Program.buffer and the form's
 * changed flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;


namespace TransportParam_2_0
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Walks the templates and compares the routeType field of each template's first custom
        /// attribute with routetype. On a match it returns that template's Description as text, and
        /// with no match it returns an empty string. Every template type must carry at least one
        /// attribute, and the one at index 0 must have a routeType field, or the indexing or
        /// GetField call throws.
        /// </summary>
        private string GetRouteDescription(int routetype)
        {
            object att;
            foreach (var cur in TPConstants.RouteTemplates)
            {
                att = cur.GetType().GetCustomAttributes(false)[0];
                if (Convert.ToInt32(att.GetType().GetField("routeType").GetValue(att)) == routetype)
                    return cur.GetType().GetProperty("Description").GetValue(cur, null).ToString();
            }
            return "";
        }

        /// <summary>
        /// Puts the shared group box on the third tab when Program.UseMF is set and on the first
        /// tab otherwise, then moves panel p into it and shows it.
        /// </summary>
        private void SetPanel(Panel p, bool acsessMode)
        {
            // Место группы и панели - из масштабированной разметки дизайнера (AutoScaleMode.Font)
            if (Program.UseMF)
            {
                groupBox1.Parent = tabControl1.TabPages[2];
                p.Parent = groupBox1 ;
            }
            else
            {
                groupBox1.Parent = tabControl1.TabPages[0];
                p.Parent = groupBox1;
            }
            p.Show();
            p.Visible = true;
            // With acsessMode false each direct child of p is disabled. Nothing here sets Enabled
            // back to true, so a later call with true leaves those children disabled.
            if (!acsessMode)
            {
                foreach (Control item in p.Controls)
                    item.Enabled = false;
            }
        }

        private void SetRoute999(object r)
        {
            FillDescription(r);
            FillTextBox(DllName999, r, "DllName");
            // RemCall is converted to int and only the value 1 ticks the box; 0, null or any other
            // number clears it. The same rule is repeated in every SetRouteN method.
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall999.Checked = true;
            else RemCall999.Checked = false;

            // The schema field and its label appear only when TransferType equals 0x0811. For any
            // other transfer type they are hidden and the undeclared parameters are not passed to
            // SetUndeclaredParams.
            if(Convert.ToInt32(r.GetType().GetProperty("TransferType").GetValue(r,null)) == 0x0811)
            {
                Schema999.Show();
                lblSchema.Show();
                FillTextBox(Schema999, r, "Schema");
                SetUndeclaredParams(Route999, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
            }
            else
            {
                Schema999.Hide();
                lblSchema.Hide();
            }
            
        }

        private void SetRoute5(object r)
        {
            FillDescription(r);
            FillTextBox(DatasetName, r, "DatasetName");
            FillTextBox(Volser5, r, "Volser");
            FillTextBox(Recfm5, r, "Recfm");
            FillTextBox(Lrecl5, r, "Lrecl");
            FillTextBox(Blksize5, r, "Blksize");
            FillTextBox(Primary5, r, "PrimaryUnitCount");
            FillTextBox(Secondary5, r, "SecondaryUnitCount");
            FillTextBox(AdditionalParams5, r, "AdditionalParams");
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall5.Checked = true;
            else RemCall5.Checked = false;
            // Alcunit 0 selects trk and any non-zero value selects cyl. Both boxes are set
            // explicitly so that exactly one is ticked even if they do not form a radio group.
            if (Convert.ToInt32(r.GetType().GetProperty("Alcunit").GetValue(r, null)) == 0)
            {
                trk.Checked = true;
                cyl.Checked = false;
            }
            else
            {
                cyl.Checked = true;
                trk.Checked = false;
            }
            SetUndeclaredParams(Route5, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        private void SetRoute2064(object r)
        {
            FillDescription(r);
            FillTextBox(Dllname2064, r, "DllName");
            FillTextBox(SubsysName2064, r, "SubsysName");
            FillTextBox(SchemaName2064, r, "SchemaName");
            FillTextBox(PlanName2064, r, "PlanName");
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall2064.Checked = true;
            else RemCall2064.Checked = false;
            SetUndeclaredParams(Route2064, (Dictionary<string,object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        private void SetRoute16(object r)
        {
            FillDescription(r);
            // With Program.UseMF the path field and its label are hidden and Path16 is not filled,
            // so it keeps whatever text an earlier route left in it.
            if (Program.UseMF)
            { label33.Visible = false; Path16.Visible = false; }
            else
            {
                label33.Visible = true; Path16.Visible = true;
                FillTextBox(Path16, r, "Path");
            }
            FillTextBox(DllName16, r, "DllName");
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall16.Checked = true;
            else RemCall16.Checked = false;
            SetUndeclaredParams(Route16, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        private void SetRoute2058(object r)
        {
            FillDescription(r);
            // DllName is read and converted with ToString directly, so a null DllName throws
            // NullReferenceException here. The box stays editable only when Program.UseMF is set.
            DllName2058.Text = r.GetType().GetProperty("DllName").GetValue(r, null).ToString();
            if (!Program.UseMF)
                DllName2058.Enabled = false;
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall2058.Checked = true;
            else RemCall2058.Checked = false;
            SetUndeclaredParams(Route2058, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        private void SetRoute2055(object r)
        {
            FillDescription(r);
            FillTextBox(Path2055, r, "Path");
            DllName2055.Text = r.GetType().GetProperty("DllName").GetValue(r, null).ToString();
            // For this route type the DLL name is always read-only, whatever Program.UseMF says.
            DllName2055.Enabled = false;
            SetCryptOptions(r);
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall2055.Checked = true;
            else RemCall2055.Checked = false;
            SetUndeclaredParams(Route2055, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        /// <summary>
        /// Decodes the Options number into four boxes. Encrypt and Decrypt give the directions, and
        /// either User or PC is ticked with them. Values 1 to 3 go with User, 4 and 6 go with PC,
        /// and 0 clears all four. For example, Options = 3 ticks Encrypt, Decrypt and User. Any
        /// value not listed, including 5 and out-of-range numbers such as 7, takes the default
        /// branch and shows Encrypt, Decrypt and PC.
        /// </summary>
        private void SetCryptOptions(object r)
        {
            switch (Convert.ToInt32(r.GetType().GetProperty("Options").GetValue(r, null)))
            {
                case 0:
                    Encrypt2055.Checked = false;
                    Decrypt2055.Checked = false;
                    User2055.Checked = false;
                    PC2055.Checked = false;
                    break;
                case 1:
                    Encrypt2055.Checked = true;
                    Decrypt2055.Checked = false;
                    User2055.Checked = true;
                    PC2055.Checked = false;
                    break;
                case 2:
                    Encrypt2055.Checked = false;
                    Decrypt2055.Checked = true;
                    User2055.Checked = true;
                    PC2055.Checked = false;
                    break;
                case 3:
                    Encrypt2055.Checked = true;
                    Decrypt2055.Checked = true;
                    User2055.Checked = true;
                    PC2055.Checked = false;
                    break;
                case 4:
                    Encrypt2055.Checked = true;
                    Decrypt2055.Checked = false;
                    User2055.Checked = false;
                    PC2055.Checked = true;
                    break;
                case 6:
                    Encrypt2055.Checked = false;
                    Decrypt2055.Checked = true;
                    User2055.Checked = false;
                    PC2055.Checked = true;
                    break;
                default: //5
                    Encrypt2055.Checked = true;
                    Decrypt2055.Checked = true;
                    User2055.Checked = false;
                    PC2055.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Reverse of SetCryptOptions: reads the four boxes and returns the Options code that
        /// SetCryptOptions would show the same way. For example, Encrypt and PC ticked with Decrypt
        /// and User clear gives 4.
        /// </summary>
        private int GetCryptOptions()
        {
            int resValue = 0;

            // No direction ticked and PC clear gives 0 whatever User says. Any combination that
            // fits none of the listed patterns returns 5; examples are PC ticked with no
            // direction, all four boxes ticked, or a direction with neither User nor PC.
            if (!(Encrypt2055.Checked || Decrypt2055.Checked) && !PC2055.Checked)
                resValue = 0;
            else if (Encrypt2055.Checked && !Decrypt2055.Checked && User2055.Checked && !PC2055.Checked)
                resValue = 1;
            else if (!Encrypt2055.Checked && Decrypt2055.Checked && User2055.Checked && !PC2055.Checked)
                resValue = 2;
            else if (Encrypt2055.Checked && Decrypt2055.Checked && User2055.Checked && !PC2055.Checked)
                resValue = 3;
            else if (Encrypt2055.Checked && !Decrypt2055.Checked && !User2055.Checked && PC2055.Checked)
                resValue = 4;
            else if (!Encrypt2055.Checked && Decrypt2055.Checked && !User2055.Checked && PC2055.Checked)
                resValue = 6;
            else resValue = 5;

            return resValue;
        }

        private void SetRoute2054(object r)
        {
            FillDescription(r);
            // SelectedItem picks an entry only when the DLL name text equals one of the combo's
            // existing items.
            DllName2054.SelectedItem = r.GetType().GetProperty("DllName").GetValue(r, null).ToString();
            SetKeyUnitType(Carrier2054, Convert.ToInt32(r.GetType().GetProperty("KeyUnitType").GetValue(r, null)));
            // The four option boxes are handed to SetOptionsCheckbox in this fixed order, together
            // with the Options value and a start of 0.
            List<CheckBox> li = new List<CheckBox>();
            li.Add(FormatIn);
            li.Add(FormatOut);
            li.Add(SignIn);
            li.Add(SignOut);
            string[] routes;
            // If the route class has no Options property, GetProperty returns null and the call
            // throws NullReferenceException. The fallback then passes 0x0F, a value with its four
            // low bits set.
            try
            {
                SetOptionsCheckbox(Convert.ToInt32(r.GetType().GetProperty("Options").GetValue(r, null)), 0, li);
            }
            catch (NullReferenceException)
            {
                SetOptionsCheckbox(0x0F, 0, li);
            }
            // The four lists are emptied first so that opening a route again does not add
            // duplicate entries.
            ArchiveIn.Items.Clear();
            ArchiveOut.Items.Clear();
            Trash.Items.Clear();
            Path2054.Items.Clear();
            // Each entry from GetListOfRoutes is cut down to the text after its last backslash.
            // For example, an entry ending in \Out becomes Out. An entry with no backslash is kept
            // whole, because LastIndexOf returns -1 and Substring(0) returns the full string.
            routes = Program.rM.GetListOfRoutes();
            for (int i = 0; i < routes.Length; i++)
            {
                ArchiveIn.Items.Add(routes[i].Substring(routes[i].LastIndexOf("\\") + 1));
                ArchiveOut.Items.Add(routes[i].Substring(routes[i].LastIndexOf("\\") + 1));
                Trash.Items.Add(routes[i].Substring(routes[i].LastIndexOf("\\") + 1));
                Path2054.Items.Add(routes[i].Substring(routes[i].LastIndexOf("\\") + 1));
            }
            // The disabled entry is added last, so its index is Items.Count - 1. That is the index
            // selected below when the stored value is empty.
            ArchiveIn.Items.Add("Отключено");
            ArchiveOut.Items.Add("Отключено");
            Trash.Items.Add("Отключено");
            Path2054.Items.Add("Отключено");

            // A non-empty stored value has its first character dropped before the exact lookup, so
            // \Out matches the list item Out. When no item matches, FindStringExact returns -1 and
            // the combo ends with no selection.
            if (!(r.GetType().GetProperty("ArchiveIn").GetValue(r, null).ToString() == ""))
                ArchiveIn.SelectedIndex = ArchiveIn.FindStringExact(r.GetType().GetProperty("ArchiveIn").GetValue(r, null).ToString().Substring(1));
            else
                ArchiveIn.SelectedIndex = ArchiveIn.Items.Count - 1;

            // The empty-value branches below use ArchiveIn's item count. All four lists receive
            // the same entries, so that index is each list's own disabled entry.
            if (!(r.GetType().GetProperty("ArchiveOut").GetValue(r, null).ToString() == ""))
                ArchiveOut.SelectedIndex = ArchiveOut.FindStringExact(r.GetType().GetProperty("ArchiveOut").GetValue(r, null).ToString().Substring(1));
            else
                ArchiveOut.SelectedIndex = ArchiveIn.Items.Count - 1;

            if (!(r.GetType().GetProperty("Trash").GetValue(r, null).ToString() == ""))
                Trash.SelectedIndex = Trash.FindStringExact(r.GetType().GetProperty("Trash").GetValue(r, null).ToString().Substring(1));
            else
                Trash.SelectedIndex = ArchiveIn.Items.Count - 1;

            if (!(r.GetType().GetProperty("Path").GetValue(r, null).ToString() == ""))
                Path2054.SelectedIndex = Path2054.FindStringExact(r.GetType().GetProperty("Path").GetValue(r, null).ToString().Substring(1));
            else
                Path2054.SelectedIndex = ArchiveIn.Items.Count - 1;

            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall2054.Checked = true;
            else RemCall2054.Checked = false;
            SetUndeclaredParams(Route2054, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        /// <summary>
        /// Maps a KeyUnitType code to a combo position: 0x04 goes to 0, 0x08 to 1 and 0x10 to 2.
        /// Any other code only clears the displayed text, and SelectedIndex keeps its earlier
        /// value.
        /// </summary>
        private void SetKeyUnitType(ComboBox cb, int p)
        {
            switch (p)
            {
                case 0x04: 
                    cb.SelectedIndex = 0;
                    break;
                case 0x08:
                    cb.SelectedIndex = 1;
                    break;
                case 0x10:
                    cb.SelectedIndex = 2;
                    break;
                default:
                    cb.Text = "";
                    break;
            }
        }

        /// <summary>
        /// Reverse mapping used when collecting values to save: positions 0, 1 and 2 add
        /// KeyUnitType as 0x04, 0x08 or 0x10 to both the name list and the value dictionary. With
        /// no selection (-1) or any other index nothing is added. Dictionary.Add throws
        /// ArgumentException if KeyUnitType is already present.
        /// </summary>
        private void GetKeyUnitType(Dictionary<string, object> paramval, ComboBox cb, List<string> names)
        {
            switch (cb.SelectedIndex)
            {
                case 0:
                    names.Add("KeyUnitType");
                    paramval.Add("KeyUnitType", 0x04);
                    break;
                case 1:
                    names.Add("KeyUnitType");
                    paramval.Add("KeyUnitType", 0x08);
                    break;
                case 2:
                    names.Add("KeyUnitType");
                    paramval.Add("KeyUnitType", 0x10);
                    break;
            }
        }

        private void SetRoute2053(object r)
        {
            FillDescription(r);
            Dllname2053.Text = r.GetType().GetProperty("DllName").GetValue(r, null).ToString();
            Dllname2053.Enabled = false;
            // LogEvents 1 ticks the box, makes the log name editable and fills it from the route.
            // Any other value makes the log name read-only without clearing it, so the text from
            // an earlier route stays visible.
            if (Convert.ToInt32(r.GetType().GetProperty("LogEvents").GetValue(r, null)) == 1)
            {
                LogEvents2053.Checked = true;
                LogName2053.ReadOnly = false;
                FillTextBox(LogName2053, r, "LogName");
            }
            else
            {
                LogEvents2053.Checked = false;
                LogName2053.ReadOnly = true;
            }
            if (Convert.ToInt32(r.GetType().GetProperty("ShowMessages").GetValue(r, null)) == 1)
                ShowMessages2053.Checked = true;
            else ShowMessages2053.Checked = false;
            // In the else branch the box is ticked and then cleared. Checked therefore changes at
            // least once, so a CheckedChanged handler runs even when the box was already clear.
            if (Convert.ToInt32(r.GetType().GetProperty("PlaySound").GetValue(r, null)) == 1)
                AllowSounds.Checked = true;
            else { AllowSounds.Checked = true; AllowSounds.Checked = false;  }
            // The sound file names are filled whether or not PlaySound is on.
            FillTextBox(StartSound, r, "StartSound");
            FillTextBox(StopSound, r, "StopSound");
            FillTextBox(NotificationSound, r, "NotificationSound");
            FillTextBox(WarningSound, r, "WarningSound");
            FillTextBox(ErrorSound, r, "ErrorSound");
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall2053.Checked = true;
            else RemCall2053.Checked = false;

            SetUndeclaredParams(Route2053, (Dictionary<string,object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        private void SetRoute4(object  r)
        {
            FillDescription(r);
            FillTextBox(Path4, r, "Path");
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall4.Checked = true;
            else RemCall4.Checked = false;
            FillTextBox(WaitInterval4, r, "WaitInterval");
            SetUndeclaredParams(Route4, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        private void SetRoute3(object r)
        {
            FillDescription(r);
            FillTextBox(Path3, r, "Path");
            string ss;
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall3.Checked = true;
            else RemCall3.Checked = false;
            SetUndeclaredParams(Route3, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
            // With Program.UseMF only NodeID3 is hidden; NodeIDName and NodeIDVal3 are left with
            // their earlier text.
            if (Program.UseMF)
                NodeID3.Visible = false;
            else
            {
                NodeID3.Visible = true;
                // The path is split at its last backslash. The part before it goes to NodeID3, the
                // part after it goes to NodeIDName, and the whole path is passed to GetRegAuthData
                // for NodeIDVal3. For example, A\B\C gives NodeID3 = A\B and NodeIDName = C, while
                // a path with no backslash fills both boxes with the whole text.
                try
                {
                    ss = r.GetType().GetProperty("Path").GetValue(r, null).ToString();
                    if (!ss.Equals(""))
                    {
                        if (ss.Contains("\\"))
                        {
                            NodeID3.Text = ss.Remove(ss.LastIndexOf("\\"));
                            NodeIDName.Text = ss.Substring(ss.LastIndexOf("\\") + 1);
                        }
                        else
                        {
                            NodeID3.Text = ss;
                            NodeIDName.Text = ss;
                        }
                        NodeIDVal3.Text = Program.rM.GetRegAuthData(ss);
                    }
                    else
                    {
                        // An empty path is copied into all three boxes, which empties them.
                        NodeID3.Text = ss;
                        NodeIDName.Text = ss;
                        NodeIDVal3.Text = ss;
                    }
                }
                catch (NullReferenceException)
                {
                    NodeID3.Text = NodeIDName.Text = NodeIDVal3.Text = "";   // пути нет: поля прежнего маршрута не остаются
                }
            }
        } 

        private void SetRoute2(object r)
        {
            FillDescription(r);
            FillTextBox(Path2, r, "Path");
            // MQSType is used directly as the combo index, so it must lie between 0 and
            // Items.Count - 1. A value outside that range makes the SelectedIndex setter throw
            // ArgumentOutOfRangeException.
            MQSType2.SelectedIndex = Convert.ToInt32(r.GetType().GetProperty("MQSType").GetValue(r, null));
            FillTextBox(QueueManager2, r, "QueueManager");
            FillTextBox(ConnectionName2, r, "ConnectionName");
            FillTextBox(ChannelName2, r, "ChannelName");
            FillTextBox(WaitInterval2, r, "WaitInterval");
            FillTextBox(PutQueue2, r, "PutQueue");
            FillTextBox(GetQueue2, r, "GetQueue");
            FillTextBox(Format2, r, "Format");
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall2.Checked = true;
            else RemCall2.Checked = false;
            // A null array here reaches FillTransportType, where reading val[0] throws and its
            // catch block sets the defaults.
            byte[] val = (byte[])r.GetType().GetProperty("MQTransportType").GetValue(r, null);
            FillTransportType(Transport2, Auth2, Crypt2, Zip2, val);
            FillTextBox(LocalCodeTable2, r, "LocalCodeTable");
            FillTextBox(RemoteCodeTable2, r, "RemoteCodeTable");
            SetUndeclaredParams(Route2, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        /// <summary>
        /// Decodes the four-byte transport value. Byte 0 is the transport combo index, and byte 3
        /// is the protection level: 128 (0x80) means Auth only, 192 (0xC0) means Auth and Crypt,
        /// 224 (0xE0) means all three, and any other value clears all. Bytes 1 and 2 are not read.
        /// </summary>
        private void FillTransportType(ComboBox Transport2, CheckBox Auth2, CheckBox Crypt2, CheckBox Zip2, byte[] val)
        {
            try
            {
                Transport2.SelectedIndex = val[0];
                switch (val[3])
                {
                    case 128:
                        Auth2.Checked = true;
                        Crypt2.Checked = false;
                        Zip2.Checked = false;
                        break;
                    case 192:
                        Auth2.Checked = true;
                        Crypt2.Checked = true;
                        Zip2.Checked = false;
                        break;
                    case 224:
                        Auth2.Checked = true;
                        Crypt2.Checked = true;
                        Zip2.Checked = true;
                        break;
                    default:
                        Auth2.Checked = false;
                        Crypt2.Checked = false;
                        Zip2.Checked = false;
                        break;
                }

                // Crypt depends on Auth and Zip depends on Crypt. A cleared lower level therefore
                // clears and disables the higher ones, and nothing in this method sets Enabled
                // back to true.
                if (!Auth2.Checked)
                {
                    Crypt2.Checked = false;
                    Crypt2.Enabled = false;
                    Zip2.Checked = false;
                    Zip2.Enabled = false;
                }
                if (!Crypt2.Checked)
                {
                    Zip2.Checked = false;
                    Zip2.Enabled = false;
                }
            }
            catch
            {
                // Reached for a null array, an array shorter than four bytes, or a byte 0 outside
                // the combo's range. Transport index 2 is selected, every protection box is
                // cleared, and Crypt and Zip are disabled.
                Transport2.SelectedIndex = 2;
                Auth2.Checked = false;
                Crypt2.Checked = false;
                Zip2.Checked = false;
                Crypt2.Enabled = false;
                Zip2.Enabled = false;
            }
        }

        /// <summary>
        /// Builds the four-byte value from the form's own Transport2, Auth2, Crypt2 and Zip2
        /// controls. The highest ticked level wins, and with none ticked byte 3 stays 0. For
        /// example, transport index 1 with Auth and Crypt ticked gives {1, 0, 0, 0xC0}. With no
        /// transport selected, Convert.ToByte(-1) throws OverflowException.
        /// </summary>
        private void GetTransportType(Dictionary<string, object> paramlist, string name, List<string> names)
        {
            names.Add(name);
            byte[] v1 = new byte[4];
            v1[0] = Convert.ToByte(Transport2.SelectedIndex);
            if (Zip2.Checked)
                v1[3] = 0xE0;
            else if (Crypt2.Checked)
                v1[3] = 0xC0;
            else if (Auth2.Checked)
                v1[3] = 0x80;
            paramlist.Add(name, v1);
        }

        private void SetRoute1(object r)
        {
            FillDescription(r);
            FillTextBox(Path1, r, "Path");
            // The lower-case names recfm and lrecl must match the route class exactly, because
            // GetProperty with a plain name is case-sensitive.
            FillTextBox(Recfm1, r, "recfm");
            FillTextBox(lrecl1, r, "lrecl");
            FillTextBox(Blksize1, r, "Blksize");
            FillTextBox(AddParams1, r, "AdditionalParams");
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall1.Checked = true;
            else RemCall1.Checked = false;
            SetUndeclaredParams(Route1, (Dictionary<string,object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        private void SetRoute0(object r)
        {
            FillDescription(r);
            FillTextBox(Path0, r, "Path");
            if (Convert.ToInt32(r.GetType().GetProperty("RemCall").GetValue(r, null)) == 1)
                RemCall0.Checked = true;
            else RemCall0.Checked = false;
            SetUndeclaredParams(Route0, (Dictionary<string, object>)r.GetType().GetProperty("UndeclaredParams").GetValue(r, null));
        }

        private void SetUndeclaredParams(Panel panel, Dictionary<string, object> parameters)
        {
        }

        /// <summary>
        /// A null Description leaves the text box unchanged, so it keeps the text of the route
        /// shown before.
        /// </summary>
        private void FillDescription(object r)
        {
            if (r.GetType().GetProperty("Description").GetValue(r, null) != null)
                textBox_RouteDescription.Text = r.GetType().GetProperty("Description").GetValue(r, null).ToString();
        }

        /// <summary>
        /// Offers to save pending edits, then copies the route selected in the grid into
        /// Program.buffer. Column 0 of the row is read as the name and column 1 as the type. It
        /// then opens a SetRoute window with mode 2 and the selected row index. Answering No
        /// neither saves nor discards the edits.
        /// </summary>
        private void toolStripMenuItem_CopyRoute_Click(object sender, EventArgs e)
        {
            if (changed)
            {
                MessageBoxButtons MBB = MessageBoxButtons.YesNo;
                DialogResult rslt = MessageBox.Show("Имеются несохраненные изменения в маршруте " + Program.RouteName + ". Желаете их сохранить?", "Несохраненные изменения", MBB);
                if (rslt == DialogResult.Yes)
                {
                    SaveRoute(Program.UseMF);
                    ShowData(Program.UseMF);
                }
               
            }
            DataGridView dgv = GetDataGrid(Program.UseMF);
            // With no selected row the method stops here, after the save prompt has already been
            // shown.
            if (dgv.SelectedRows.Count == 0) return;
            Program.buffer =  GetRouteBySelection(dgv.SelectedRows[0].Cells[0].Value.ToString(), Convert.ToInt32(dgv.SelectedRows[0].Cells[1].Value));
            SetRoute RC = new SetRoute(this, 2, dgv.SelectedRows[0].Index, Program.UseMF);
            RC.Show();
        }

        private void toolStripMenuItem_CopyContents_Click(object sender, EventArgs e)
        {
            if (changed)
            {
                MessageBoxButtons MBB = MessageBoxButtons.YesNo;
                DialogResult rslt = MessageBox.Show("Имеются несохраненные изменения в маршруте " + Program.RouteName + ". Желаете их сохранить?", "Несохраненные изменения", MBB);
                if (rslt == DialogResult.Yes)
                {
                    SaveRoute(Program.UseMF);
                    ShowData(Program.UseMF);
                }
            }
            // Copies the route currently open on the form into Program.buffer and reveals the
            // paste item; no window is opened.
            Program.buffer = GetRouteBySelection(Program.RouteName, Program.RouteType);
            toolStripMenuItem_PasteContents.Visible = true;
        }

        private void toolStripMenuItem_PasteContents_Click(object sender, EventArgs e)
        {
            DialogResult rslt;
            MessageBoxButtons MBB = MessageBoxButtons.YesNo;
            rslt = MessageBox.Show("Вставка приведет к потере старых данных маршрута", "Вставка содержимого", MBB, MessageBoxIcon.Exclamation);
            if (rslt == DialogResult.Yes)
            {
                object cur = GetRouteBySelection(Program.RouteName, Program.RouteType);
                int pos = Program.PCRouteCollection.IndexOf(cur);
                string name;
                // Keeps only the text after the last backslash of Name; this short name is used
                // when the route is written back.
                if (cur.GetType().GetProperty("Name").GetValue(cur, null).ToString().Contains("\\"))
                {
                    name = cur.GetType().GetProperty("Name").GetValue(cur, null).ToString().Substring(cur.GetType().GetProperty("Name").GetValue(cur, null).ToString().LastIndexOf("\\") + 1);
                }
                else name = cur.GetType().GetProperty("Name").GetValue(cur, null).ToString();
                // Pasting is refused when the buffer is empty or when either object has no known
                // route type, which GetRouteType reports as -1.
                if (Program.buffer == null || GetRouteType(cur) == -1 || GetRouteType(Program.buffer) == -1)
                {
                    MessageBox.Show("Скопированная информация не подходит для вставки!");
                    return;
                }
                if (GetRouteType(cur) == GetRouteType(Program.buffer))
                {
                    // Each property of the target is looked up on the buffer by the same name and
                    // its value is assigned. Name is skipped, so the target keeps its own
                    // identity. A property without a setter makes SetValue throw
                    // ArgumentException.
                    foreach (var item in cur.GetType().GetProperties())
                    {
                        if (!item.Name.Equals("Name"))//именно property
                            item.SetValue(cur, Program.buffer.GetType().GetProperty(item.Name).GetValue(Program.buffer, null), null);
                    }
                    if (Program.UseMF)
                        Program.RemM.SendToMF(cur, name, true);
                    else Program.rM.WriteRouteToRegistry(name, cur, false, Program.UseMF);
                    // The updated object goes back at the index that IndexOf found before the
                    // copy, and the grid is then refreshed.
                    Program.PCRouteCollection[pos] = cur;
                    ShowData(Program.UseMF);
                }
                else MessageBox.Show("Типы скопированного содержимого и текущего маршрута не совпадают! Скопированные параметры можно вставить только в маршрут с типом "+GetRouteType(Program.buffer).ToString()+"!");
                

            }
        }

        /// <summary>
        /// PCUnknownTP carries its type number in its TransferType property. Every other class is
        /// identified by the routeType field of its RouteType attribute, and a class with neither
        /// returns -1.
        /// </summary>
        private int GetRouteType(object p)
        {
            object[] att = p.GetType().GetCustomAttributes(false);
            if(p.GetType().Equals(typeof(PCUnknownTP)))
                return Convert.ToInt32(p.GetType().GetProperty("TransferType").GetValue(p, null));
            foreach (Attribute item in att)
            {
                if (item is RouteType)
                {
                    return Convert.ToInt32(item.GetType().GetField("routeType").GetValue(item));
                }
            }
            return -1;

        }

        private void button_SaveRouteSettings_Click(object sender, EventArgs e)
        {
            // Passes the current mode on; SaveRoute also reads Program.UseMF directly to choose
            // where the route is sent.
            if (Program.UseMF)
                SaveRoute(true);
            else
                SaveRoute(false);
        }

        private void SaveRoute(bool mf)
        {
            object rt = GetRouteBySelection(Program.RouteName, Program.RouteType);
            List<string> paramlistNames = new List<string>();
            Dictionary<string, object> paramlist = new Dictionary<string, object>();

            // RecoverParamInputValues must return 0 for the save to go ahead; any other result
            // stops it before anything is written.
            bool success = !(RecoverParamInputValues(paramlist, Program.RouteType, paramlistNames) != 0);
            if (success)
            {
                try
                {
                    // Values are applied in the order their names were collected, so
                    // paramlistNames and paramlist must hold the same keys. A name with no
                    // matching property makes GetProperty return null, and SetValue then throws
                    // NullReferenceException, which is handled below.
                    for (int i = 0; i < paramlist.Count; i++)
                    {
                        rt.GetType().GetProperty(paramlistNames[i]).SetValue(rt, paramlist[paramlistNames[i]], null);
                    }
                    if (Program.UseMF)
                        Program.RemM.SendToMF(rt, rt.GetType().GetProperty("Name").GetValue(rt, null).ToString(), true);
                    else Program.rM.WriteRouteToRegistry(Program.RouteName, rt, false, Program.UseMF);
                    // changed is cleared only after a successful write, so a failed save keeps the
                    // unsaved-changes prompt active.
                    changed = false;
                    ShowData(mf);
                    if (Program.UseMF)
                        button_SaveMFRouteSettings.Enabled = false;
                    else button_SaveRouteSettings.Enabled = false;
                    // The log entry takes the route name from the first selected row of the grid
                    // chosen by mf.
                    ApplicationLogRecord.SendLog(0, 0x2, "Изменен маршрут с именем " + GetDataGrid(mf).SelectedRows[0].Cells[0].Value.ToString());
                   
                }
                catch (Exception e)
                {
                    // NullReferenceException returns right after reporting. IOException and
                    // UnauthorizedAccessException get their own messages about the route path.
                    // ArgumentException ends the method with no message or log entry, and any
                    // other exception gets the general invalid-values message. The numeric codes
                    // are passed unchanged to both ShowErrorMessage and SendLog.
                    if (e is NullReferenceException)
                    {
                        ApplicationLogRecord.ShowErrorMessage(1, 3897688075, "Ошибка сохранения параметров маршрута", "Введенные значения некорректны, их не удалось сохранить");
                        ApplicationLogRecord.SendLog(1, 3897688075, "Ошибка сохранения параметров маршрута. Не удалось изменить параметры для маршрута " + GetDataGrid(mf).SelectedRows[0].Cells[0].Value.ToString());
                        return;
                    }
                    if (e is IOException)
                    {
                        ApplicationLogRecord.ShowErrorMessage(1, 3897688073, "Некорректный путь маршрута", "Запись значения NodeID по данному пути невозможна");
                        ApplicationLogRecord.SendLog(1, 3897688073, "Некорректный путь маршрута. Не удалось записать значение NodeID для маршрута " + dataGridView1.SelectedRows[0].Cells[0].Value.ToString());
                    }
                    else if (e is UnauthorizedAccessException)
                    {
                        ApplicationLogRecord.ShowErrorMessage(1, 3897688074, "Отсутствуют права на запись", "Недостаточно прав для записи параметров в ветку пути");
                        ApplicationLogRecord.SendLog(1, 3897688074, "Нет прав на ветку пути маршрута " + dataGridView1.SelectedRows[0].Cells[0].Value.ToString());
                    }
                    else if (!(e is ArgumentException))
                    {
                        ApplicationLogRecord.ShowErrorMessage(1, 3897688075, "Ошибка сохранения параметров маршрута", "Введенные значения некорректны, их не удалось сохранить");
                        ApplicationLogRecord.SendLog(1, 3897688075, "Ошибка сохранения параметров маршрута. Не удалось изменить параметры для маршрута " + dataGridView1.SelectedRows[0].Cells[0].Value.ToString());
                    }
                }
            }
        }

    }


}
