/*
 * Lets the user edit the stored settings of one server at a time: map caching and centring, map
 * flag types, bookmarks, highlights and popup notifications. Settings_Load fills the server combo
 * and calls LoadSettings, which copies the values from server.sqlSettings into the controls while
 * the loading flag is set. Every later user edit goes through SettingChanged, which sets changed
 * and enables Save. SaveSettings copies the controls back inside a transaction and then calls
 * server.SettingsReload. Each list row carries its data object in Tag: FlagType, Point, Highlight
 * or Color. Switching servers or closing the form offers to save pending edits first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SytaRix
{
    public partial class SettingsForm : Form
    {
       
        /// <summary>
        /// Set by SettingChanged when the user edits something. Cleared after LoadSettings and
        /// after SaveSettings. SettingChangedQuestion only asks to save when this is true.
        /// </summary>
        bool changed = false;
        /// <summary>
        /// While true, SettingChanged ignores control events, so values set from code are not
        /// counted as user edits. LoadSettings sets it for the whole load, and the tab control sets
        /// it during a tab switch.
        /// </summary>
        bool loading = false;

        /// <summary>
        /// SaveSettings and SettingChangedQuestion both act on this server, so it must always match
        /// the server whose values the controls currently show.
        /// </summary>
        Server activeServer = null; // server ktoreho nastavenia su zobrazene 

        public SettingsForm()
        {
            InitializeComponent();

            // All six NumericUpDown controls on the form are passed to Utils.FixForMono.
            Utils.FixForMono(nudMaxCacheItems, nudMapMaxCenter, nudMapMaxMiddle, nudMapInterval, nudMapX, nudMapY);
        }

        private void Settings_Load(object sender, EventArgs e)
        {
            int pos;
            
            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
            // matching server's settings are loaded by the explicit LoadSettings call below.
            foreach (Server s in Core.Servers)
            {
                pos = cbServers.Items.Add(s);
                // Reference comparison. activeServer is only set when one of Core.Servers is the
                // very object held by the main form.
                if(Core.frmMain.ActiveServer == s)
                {
                    cbServers.SelectedIndex = pos;
                    activeServer = s;
                }
            }
            // The server must be non-null. If no server matched above, activeServer is still null
            // when it reaches this call.
            LoadSettings(activeServer);
        }

        /// <summary>
        /// Opens the tab at index. Out-of-range indexes are ignored: with the five tabs here, only
        /// 0 to 4 select a tab.
        /// </summary>
        public void SetActiveTab(int index)
        {
            if (index < 0 || index > tabControl1.TabCount - 1)
            {
                // neplatny index
                return;
            }

            tabControl1.SelectedIndex = index;
        }

        /// <summary>
        /// Fills every control from server.sqlSettings. loading stays true until the end, so the
        /// ValueChanged, CheckedChanged and ItemChecked events raised by these assignments do not
        /// mark the settings as changed.
        /// </summary>
        private void LoadSettings(Server server)
        {
            int pom;
            loading = true;

            // mapSQL
            nudMaxCacheItems.Value = server.sqlSettings.GetSetting("map_max_cached_items", 50);
            // The values paired with these keys (1, 60, 3, and 50 above) match the designer's
            // initial control values. A stored value outside a control's Minimum/Maximum range,
            // such as a cache size below 20, makes the Value assignment throw.
            nudMapMaxCenter.Value = server.sqlSettings.GetSetting("map_max_minutes_center_square", 1);
            nudMapMaxMiddle.Value = server.sqlSettings.GetSetting("map_max_minutes_middle_square", 60);
            nudMapInterval.Value = server.sqlSettings.GetSetting("map_sql_interval", 3);

            // center map
            int centerStyle = server.sqlSettings.GetSetting("map_center_style", 0);
            // Stored style 0 selects the active village, 1 a fixed X/Y, and 2 the last shown
            // position. Any other number falls back to the style-0 button. SaveSettings writes the
            // same numbers back.
            switch (centerStyle)
            {
                case 0: rbMapCenterToActive.Checked = true;
                    break;
                case 1: rbMapCenterToXY.Checked = true;
                    break;
                case 2: radioButton1.Checked = true;
                    break;
                default: rbMapCenterToActive.Checked = true;
                    break;
            }
   			
            // The fixed centre position is stored as a single number. Utils.KIDToXY turns it into
            // the X and Y shown in the two fields, and SaveSettings converts them back with
            // Utils.XYToKID.
            pom = server.sqlSettings.GetSetting("map_center_to_xy_kid", 320801);
            nudMapX.Value = Utils.KIDToXY(pom).X;
            nudMapY.Value = Utils.KIDToXY(pom).Y;

            ListViewItem item;
            // BeginUpdate/EndUpdate keep the list from repainting once per added row.
            lvFlagTypes.BeginUpdate();
            lvFlagTypes.Items.Clear();
            List<FlagType> lFlagTypes = server.sqlSettings.GetFlagTypes();
            foreach (FlagType ft in lFlagTypes)
            {
                item = lvFlagTypes.Items.Add(ft.Text);
                // Gives each row a second cell, so column 1 exists for lvFlagTypes_DrawSubItem to
                // paint the colour swatch into.
                item.SubItems.Add(""); // stub
                item.UseItemStyleForSubItems = false;
                // The FlagType object itself is kept in the row. Colour edits change it in place,
                // and SaveSettings reads it back from here.
                item.Tag = ft;
            }
            lvFlagTypes.EndUpdate();

            // The popup list is only usable while popups are switched on.
            // cbNotification_CheckedChanged keeps this in step afterwards.
            cbNotification.Checked = server.sqlSettings.GetSetting("show_popups", true);
            lvPopups.Enabled = cbNotification.Checked;

            // The indexes follow the fixed row order of the twelve items the designer puts into
            // lvPopups. Adding or reordering rows means changing these keys, the colour and sound
            // keys, and SaveSettings together.
            lvPopups.Items[0].Checked = server.sqlSettings.GetSetting("popup_new_message", true);
            lvPopups.Items[1].Checked = server.sqlSettings.GetSetting("popup_new_report", true);
            lvPopups.Items[2].Checked = server.sqlSettings.GetSetting("popup_build_finished",true);
            lvPopups.Items[3].Checked = server.sqlSettings.GetSetting("popup_attack_village1",true );
            lvPopups.Items[4].Checked = server.sqlSettings.GetSetting("popup_attack_oase1",true);
            lvPopups.Items[5].Checked = server.sqlSettings.GetSetting("popup_attack_village2",false);
            lvPopups.Items[6].Checked = server.sqlSettings.GetSetting("popup_attack_oase2",false);
            lvPopups.Items[7].Checked = server.sqlSettings.GetSetting("popup_army_attack",true);
            lvPopups.Items[8].Checked = server.sqlSettings.GetSetting("popup_army_return",true);
            lvPopups.Items[9].Checked = server.sqlSettings.GetSetting("popup_army_help_oase",true);
            lvPopups.Items[10].Checked = server.sqlSettings.GetSetting("popup_army_help_village",true);
            lvPopups.Items[11].Checked = server.sqlSettings.GetSetting("popup_unknown",false);
            
            // Each row's Tag holds its boxed Color. lvPopups_DrawSubItem paints it, and
            // SaveSettings unboxes it with a Color cast.
            lvPopups.Items[0].Tag = server.sqlSettings.GetSetting("popup_color_new_message", Color.Yellow);
            lvPopups.Items[1].Tag = server.sqlSettings.GetSetting("popup_color_new_report", Color.FromArgb(128, 255, 128));
            lvPopups.Items[2].Tag = server.sqlSettings.GetSetting("popup_color_build_finished", Color.FromArgb(128, 128, 255));
            lvPopups.Items[3].Tag = server.sqlSettings.GetSetting("popup_color_attack_village1", Color.FromArgb(244, 62, 66));
            lvPopups.Items[4].Tag = server.sqlSettings.GetSetting("popup_color_attack_oase1", Color.FromArgb(244, 62, 66));
            lvPopups.Items[5].Tag = server.sqlSettings.GetSetting("popup_color_attack_village2", Color.FromArgb(255, 140, 140));
            lvPopups.Items[6].Tag = server.sqlSettings.GetSetting("popup_color_attack_oase2", Color.FromArgb(255, 140, 140));
            lvPopups.Items[7].Tag = server.sqlSettings.GetSetting("popup_color_army_attack", Color.FromArgb(255, 255, 128));
            lvPopups.Items[8].Tag = server.sqlSettings.GetSetting("popup_color_army_return", Color.FromArgb(68, 221, 75));
            lvPopups.Items[9].Tag = server.sqlSettings.GetSetting("popup_color_army_help_oase", Color.FromArgb(248, 225, 97));
            lvPopups.Items[10].Tag = server.sqlSettings.GetSetting("popup_color_army_help_village", Color.FromArgb(255, 72, 237));
            lvPopups.Items[11].Tag = server.sqlSettings.GetSetting("popup_color_unknown", Color.FromArgb(224, 224, 224));

            // The third cell's Tag keeps the stored sound value, and its Text shows it. An empty
            // value is displayed as "<žiadny>" but stays "" in Tag, which is what SaveSettings
            // writes back.
            lvPopups.Items[0].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_new_message", "popup.wav");
            lvPopups.Items[0].SubItems[2].Text = (lvPopups.Items[0].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[0].SubItems[2].Tag as string);
            lvPopups.Items[1].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_new_report", "popup.wav");
            lvPopups.Items[1].SubItems[2].Text  = (lvPopups.Items[1].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[1].SubItems[2].Tag as string);
            lvPopups.Items[2].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_build_finished", "popup.wav");
            lvPopups.Items[2].SubItems[2].Text = (lvPopups.Items[2].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[2].SubItems[2].Tag as string);
            lvPopups.Items[3].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_attack_village1", "popup.wav");
            lvPopups.Items[3].SubItems[2].Text = (lvPopups.Items[3].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[3].SubItems[2].Tag as string);
            lvPopups.Items[4].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_attack_oase1", "popup.wav");
            lvPopups.Items[4].SubItems[2].Text = (lvPopups.Items[4].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[4].SubItems[2].Tag as string);
            lvPopups.Items[5].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_attack_village2", "popup.wav");
            lvPopups.Items[5].SubItems[2].Text = (lvPopups.Items[5].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[5].SubItems[2].Tag as string);
            lvPopups.Items[6].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_attack_oase2", "popup.wav");
            lvPopups.Items[6].SubItems[2].Text = (lvPopups.Items[6].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[6].SubItems[2].Tag as string);
            lvPopups.Items[7].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_army_attack", "popup.wav");
            lvPopups.Items[7].SubItems[2].Text = (lvPopups.Items[7].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[7].SubItems[2].Tag as string);
            lvPopups.Items[8].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_army_return", "popup.wav");
            lvPopups.Items[8].SubItems[2].Text = (lvPopups.Items[8].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[8].SubItems[2].Tag as string);
            lvPopups.Items[9].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_army_help_oase", "popup.wav");
            lvPopups.Items[9].SubItems[2].Text = (lvPopups.Items[9].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[9].SubItems[2].Tag as string);
            lvPopups.Items[10].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_army_help_village", "popup.wav");
            lvPopups.Items[10].SubItems[2].Text = (lvPopups.Items[10].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[10].SubItems[2].Tag as string);
            lvPopups.Items[11].SubItems[2].Tag = server.sqlSettings.GetSetting("popup_sound_unknown", "popup.wav");
            lvPopups.Items[11].SubItems[2].Text = (lvPopups.Items[11].SubItems[2].Tag as string) == "" ? "<žiadny>" : (lvPopups.Items[11].SubItems[2].Tag as string);

            // Bookmarks
            lvBookmarks.BeginUpdate();
            lvBookmarks.Items.Clear();

            List<MapBookmark> lBookmarks = server.sqlSettings.GetMapBookmarks();
            foreach (MapBookmark mb in lBookmarks)
            {
                // Columns are X, Y and description. The coordinates are also kept as a Point in
                // Tag, which SaveSettings and IsXYMapBookmarkDuplicate read instead of parsing the
                // text.
                ListViewItem li = lvBookmarks.Items.Add(mb.X.ToString());
                li.SubItems.Add(mb.Y.ToString());
                li.SubItems.Add(mb.Describtion);
                li.Tag = new Point(mb.X,mb.Y);
            }

            lvBookmarks.EndUpdate();

            // Highlights
            lvHighlights.BeginUpdate();
            lvHighlights.Items.Clear();

            List<Highlight> lHighlights = server.sqlSettings.GetHighlights();
            foreach (Highlight h in lHighlights)
            {
                // Builds the same four cells as tsmiAddHighlight_Click: description, priority,
                // Áno/Nie warning flag and an empty cell for the colour swatch in column 3.
                ListViewItem li = new ListViewItem(HighlightConditionToDescription(h));
                li.SubItems.Add(h.Priority.ToString());
                li.SubItems.Add(h.WarnBeforeAttack ? "Áno" : "Nie");
                li.SubItems.Add(""); // stub
                li.UseItemStyleForSubItems = false;
                li.Tag = h;
                lvHighlights.Items.Add(li);
            }

            lvHighlights.EndUpdate();

            // Reset last, so the form starts with Save disabled even though the loop of
            // assignments above changed many controls.
            changed = false;
            bSave.Enabled = false;
            loading = false;
        }

        /// <summary>
        /// Writes every control's value for this server between StartTransaction and
        /// EndTransaction. The finally block ends the transaction even when a write throws. The
        /// exception still propagates, however, so changed stays set and SettingsReload is not
        /// called.
        /// </summary>
        private void SaveSettings(Server server)
        {
            try
            {
                server.sqlSettings.StartTransaction();

                // mapSQL
                server.sqlSettings.SetSetting("map_max_cached_items", nudMaxCacheItems.Value);
                server.sqlSettings.SetSetting("map_max_minutes_center_square", nudMapMaxCenter.Value);
                server.sqlSettings.SetSetting("map_max_minutes_middle_square", nudMapMaxMiddle.Value);
                server.sqlSettings.SetSetting("map_sql_interval", nudMapInterval.Value);

                // center map
                int centerStyle = 0;
                // If no radio button is checked, centerStyle keeps its initial 0.
                if (rbMapCenterToActive.Checked)
                {
                    centerStyle = 0;
                }
                else if (rbMapCenterToXY.Checked)
                {
                    centerStyle = 1;
                }
                else if (radioButton1.Checked)
                {
                    centerStyle = 2;
                }
                server.sqlSettings.SetSetting("map_center_style", centerStyle);
   			
                server.sqlSettings.SetSetting("map_center_to_xy_kid", Utils.XYToKID((int)nudMapX.Value, (int)nudMapY.Value));

                // flag
                List<FlagType> lFlagTypes = new List<FlagType>();
                FlagType ft;
                // The list order becomes each FlagType's Order, and the row text (possibly renamed
                // by label editing) becomes its Text. The objects are the ones stored in Tag, so
                // they are updated in place.
                foreach (ListViewItem item in lvFlagTypes.Items)
                {
                    ft = (FlagType)item.Tag;
                    ft.Order = item.Index;
                    ft.Text = item.Text;
                    lFlagTypes.Add(ft);
                }
                server.sqlSettings.SetFlagTypes(lFlagTypes);

                server.sqlSettings.SetSetting("show_popups", cbNotification.Checked);

                server.sqlSettings.SetSetting("popup_new_message",lvPopups.Items[0].Checked );
                server.sqlSettings.SetSetting("popup_new_report", lvPopups.Items[1].Checked);
                server.sqlSettings.SetSetting("popup_build_finished", lvPopups.Items[2].Checked);
                server.sqlSettings.SetSetting("popup_attack_village1", lvPopups.Items[3].Checked);
                server.sqlSettings.SetSetting("popup_attack_oase1", lvPopups.Items[4].Checked);
                server.sqlSettings.SetSetting("popup_attack_village2", lvPopups.Items[5].Checked);
                server.sqlSettings.SetSetting("popup_attack_oase2", lvPopups.Items[6].Checked);
                server.sqlSettings.SetSetting("popup_army_attack", lvPopups.Items[7].Checked);
                server.sqlSettings.SetSetting("popup_army_return", lvPopups.Items[8].Checked);
                server.sqlSettings.SetSetting("popup_army_help_oase", lvPopups.Items[9].Checked);
                server.sqlSettings.SetSetting("popup_army_help_village", lvPopups.Items[10].Checked);
                server.sqlSettings.SetSetting("popup_unknown", lvPopups.Items[11].Checked);

                server.sqlSettings.SetSetting("popup_color_new_message", ((Color)lvPopups.Items[0].Tag));
                server.sqlSettings.SetSetting("popup_color_new_report", (Color)lvPopups.Items[1].Tag);
                server.sqlSettings.SetSetting("popup_color_build_finished", (Color)lvPopups.Items[2].Tag);
                server.sqlSettings.SetSetting("popup_color_attack_village1", (Color)lvPopups.Items[3].Tag);
                server.sqlSettings.SetSetting("popup_color_attack_oase1", (Color)lvPopups.Items[4].Tag);
                server.sqlSettings.SetSetting("popup_color_attack_village2", (Color)lvPopups.Items[5].Tag);
                server.sqlSettings.SetSetting("popup_color_attack_oase2", (Color)lvPopups.Items[6].Tag);
                server.sqlSettings.SetSetting("popup_color_army_attack", (Color)lvPopups.Items[7].Tag);
                server.sqlSettings.SetSetting("popup_color_army_return", (Color)lvPopups.Items[8].Tag);
                server.sqlSettings.SetSetting("popup_color_army_help_oase", (Color)lvPopups.Items[9].Tag);
                server.sqlSettings.SetSetting("popup_color_army_help_village", (Color)lvPopups.Items[10].Tag);
                server.sqlSettings.SetSetting("popup_color_unknown", (Color)lvPopups.Items[11].Tag);

                // The "as string" cast passes the Tag as it is. Set by LoadSettings,
                // tsmiSetSound_Click or tsmiRemoveSound_Click, it is either a file name, a full
                // path or "" for no sound.
                server.sqlSettings.SetSetting("popup_sound_new_message", lvPopups.Items[0].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_new_report", lvPopups.Items[1].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_build_finished", lvPopups.Items[2].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_attack_village1", lvPopups.Items[3].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_attack_oase1", lvPopups.Items[4].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_attack_village2", lvPopups.Items[5].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_attack_oase2", lvPopups.Items[6].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_army_attack", lvPopups.Items[7].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_army_return", lvPopups.Items[8].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_army_help_oase", lvPopups.Items[9].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_army_help_village", lvPopups.Items[10].SubItems[2].Tag as string);
                server.sqlSettings.SetSetting("popup_sound_unknown", lvPopups.Items[11].SubItems[2].Tag as string);

                // bookmarks
                List<MapBookmark> lBook = new List<MapBookmark>();
                MapBookmark mb;
                Point pmb;
                // Order comes from the current row position. KID is recomputed from the Tag point,
                // so edits made through the bookmark dialog are reflected.
                foreach (ListViewItem item in lvBookmarks.Items)
                {
                    mb = new MapBookmark();
                    pmb = (Point)item.Tag;
                    mb.Order = item.Index;
                    mb.X = pmb.X;
                    mb.Y = pmb.Y;
                    mb.KID = Utils.XYToKID(pmb.X, pmb.Y);
                    mb.Describtion = item.SubItems[2].Text;
                    lBook.Add(mb);
                }
                server.sqlSettings.SetMapBookmarks(lBook);

                // highlights
                List<Highlight> lHigh = new List<Highlight>();
                // The Highlight objects are passed as they are. Edits made in
                // tsmiEditHightlight_Click have already been written into them.
                foreach (ListViewItem item in lvHighlights.Items)
                {
                    lHigh.Add((Highlight)item.Tag);
                }
                server.sqlSettings.SetHighlights(lHigh);
                
            }
            finally
            {
                server.sqlSettings.EndTransaction();
            }

            changed = false;
            bSave.Enabled = false;
            // Runs only after a successful save, so the server rereads the values that were just
            // written.
            server.SettingsReload();
        }

        /// <summary>
        /// bSave has DialogResult.OK, so clicking it also closes the dialog. On .NET this handler
        /// saves first, which clears changed, so SettingsForm_FormClosing does not ask again.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            SaveSettings(activeServer);
        }

        private void pFlag1_Click(object sender, EventArgs e)
        {
            // Seeds the dialog with the clicked panel's colour; sender must be a Panel.
            // CustomColors hands out a copy, so the array is set whole.
            colorDialog.CustomColors = new int[] { (((Panel)sender).BackColor).ToArgb() };
            colorDialog.Color = ((Panel)sender).BackColor;
            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                ((Panel)sender).BackColor = colorDialog.Color;
            }
        }       

        /// <summary>
        /// Also wired only to the checkbox. Enables the popup list and records the change through
        /// SettingChanged.
        /// </summary>
        private void cbNotification_CheckedChanged(object sender, EventArgs e)
        {
            lvPopups.Enabled = cbNotification.Checked;
            SettingChanged(sender, e);
        }

        /// <summary>
        /// Opened from the popup context menu. Does nothing without a selected row. The dialog
        /// starts at the row's current colour.
        /// </summary>
        private void bChangeColor_Click(object sender, EventArgs e)
        {
            if (lvPopups.SelectedItems.Count == 0)
                return;

            colorDialog.Color = (Color)lvPopups.SelectedItems[0].Tag;
            
            if(colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                lvPopups.SelectedItems[0].Tag = colorDialog.Color;
                // Repaints only the colour cell of the row, which makes lvPopups_DrawSubItem draw
                // the new swatch.
                lvPopups.Invalidate(lvPopups.SelectedItems[0].SubItems[1].Bounds);
                SettingChanged(sender, e);
            }   
        }

        /// <summary>
        /// Shared by all three centring radio buttons. The X/Y fields are enabled only for the
        /// fixed-position choice. A single switch raises this twice (one button unchecks, one
        /// checks); both calls end in the same state.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            nudMapX.Enabled = rbMapCenterToXY.Checked;
            nudMapY.Enabled = rbMapCenterToXY.Checked;
            SettingChanged(sender, e);
        }

        /// <summary>
        /// The single place that marks the form as edited. Every edit handler calls it, and it is a
        /// no-op while loading is true.
        /// </summary>
        private void SettingChanged(object sender, EventArgs e)
        {
            if (loading)
                return;

            changed = true;
            bSave.Enabled = true;
        }

        /// <summary>
        /// The order matters. The question must run while activeServer and the controls still
        /// belong to the previous server, so a "Yes" saves that server's values. If the user
        /// answers No, those edits are lost when LoadSettings overwrites the controls.
        /// </summary>
        private void cbServers_SelectionChangeCommitted(object sender, EventArgs e)
        {
            SettingChangedQuestion();
            activeServer = (Server)cbServers.SelectedItem;
            LoadSettings(activeServer);
        }

        /// <summary>
        /// Offers to save the pending edits of activeServer. Nothing happens when changed is false.
        /// Answering No leaves the edits unsaved, and the caller continues either way.
        /// </summary>
        private void SettingChangedQuestion()
        { 
            if (changed)
            {
                // nastavenia boli zmeneny
                if (MessageBox.Show(this, "Nastavenia, pre server '" + activeServer.ServerName + "', boli zmenené, chcete zmeny uložiť ?",
                    "Upozornenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SaveSettings(activeServer);
                }
            }
        }

        /// <summary>
        /// Paints column 1 as a filled swatch in the FlagType's colour, and leaves every other cell
        /// to default drawing. Example: for a 50-pixel-wide cell, Inflate(-15, -3) leaves a
        /// 20-pixel-wide swatch inset 3 pixels top and bottom.
        /// </summary>
        private void lvFlagTypes_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            FlagType ft = ((FlagType)e.Item.Tag);
            
            e.DrawDefault = true;

            if (e.ColumnIndex == 1)
            {
                // The outline uses the colour returned by Helpers.RGBHSL.ModifyBrightness with
                // 0.8. The pen and brush are disposed below, after drawing.
                Pen p = new Pen(Helpers.RGBHSL.ModifyBrightness(ft.Color, 0.8));
                Brush b = new SolidBrush(ft.Color);

                Rectangle rect = e.Bounds;
                rect.Inflate(-15, -3);
                e.Graphics.FillRectangle(b, rect);
                // DrawRectangle covers width+1 by height+1 pixels, so the outline is shrunk by one
                // to stay on the filled area.
                rect.Width -= 1;
                rect.Height -= 1;
                e.Graphics.DrawRectangle(p, rect);
                b.Dispose();
                p.Dispose();

                e.DrawDefault = false;
            }
        }

        /// <summary>
        /// Headers of these owner-drawn lists use standard drawing.
        /// </summary>
        private void lvFlagTypes_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lvFlagTypes_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // Mono raises DrawSubItem, which paints the colour cell, only when DrawItem leaves
            // DrawDefault false (the cells then draw themselves); .NET raises it in Details view
            // either way.
            e.DrawDefault = Type.GetType("Mono.Runtime") == null;
        }

        /// <summary>
        /// Starts in-place editing of the selected row's text (LabelEdit is on).
        /// lvFlagTypes_AfterLabelEdit then validates the result.
        /// </summary>
        private void tsmiEventChangeText_Click(object sender, EventArgs e)
        {
            if (lvFlagTypes.SelectedItems.Count == 0)
                return;

            lvFlagTypes.SelectedItems[0].BeginEdit();
        }

        /// <summary>
        /// Changes the colour directly on the FlagType in the row's Tag. Only that row's swatch
        /// cell is repainted afterwards.
        /// </summary>
        private void tsmiEventChangeColor_Click(object sender, EventArgs e)
        {
            if (lvFlagTypes.SelectedItems.Count == 0)
                return;

            FlagType ft = (FlagType)lvFlagTypes.SelectedItems[0].Tag;

            // Puts the current colour among the dialog's custom colours, in addition to
            // preselecting it.
            colorDialog.CustomColors = new int[] { ft.Color.ToArgb() };
            colorDialog.Color = ft.Color;

            if (colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                ft.Color = colorDialog.Color;
                lvFlagTypes.Invalidate(lvFlagTypes.SelectedItems[0].SubItems[1].Bounds);
                SettingChanged(sender, e);
            }
        }

        /// <summary>
        /// Enables the row commands only when a row is selected. The &amp;&amp; chain stops before
        /// SelectedItems[0] is read when nothing is selected. Example: with 3 rows and the last
        /// selected (index 2), move-down is disabled and move-up enabled.
        /// </summary>
        private void cmsEventTypes_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool enabled = (lvFlagTypes.SelectedItems.Count != 0);

            tsmiEvenDelete.Enabled = enabled;
            tsmiEventChangeColor.Enabled = enabled;
            tsmiEventChangeText.Enabled = enabled;
            
            tsmiMoveUp.Enabled = (lvFlagTypes.Items.Count > 0) && (enabled != false) && (lvFlagTypes.SelectedItems[0].Index != 0);
            tsmiMoveDown.Enabled = (lvFlagTypes.Items.Count > 0) && (enabled != false) && ((lvFlagTypes.SelectedItems[0].Index != lvFlagTypes.Items.Count - 1));
        }      

        /// <summary>
        /// e.Label is null when editing ends without a change. An empty label cancels the edit, so
        /// the old text stays. The settings are marked as changed only when the new text differs
        /// from the current one.
        /// </summary>
        private void lvFlagTypes_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            e.CancelEdit = (e.Label == "");

            if(!e.CancelEdit && e.Label != null)
            {
                if (e.Label != lvFlagTypes.Items[e.Item].Text)
                    SettingChanged(sender, e);
            }
        }

        /// <summary>
        /// Adds a black flag type with ID 0 and a default name. Its second cell is needed for the
        /// colour column. The row only reaches storage on the next SaveSettings.
        /// </summary>
        private void pridaťToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FlagType ft = new FlagType();
            ft.Color = Color.Black;
            ft.ID = 0;
            ListViewItem item = new ListViewItem("Nová značka");
            item.Tag = ft;
            item.UseItemStyleForSubItems = false;
            item.SubItems.Add(""); // pre color
            lvFlagTypes.Items.Add(item);
            SettingChanged(sender, e);
        }

        /// <summary>
        /// Removes the selected row from the list only. The deletion is written by SetFlagTypes on
        /// the next save. The confirmation defaults to No (Button2).
        /// </summary>
        private void tsmiEvenDelete_Click(object sender, EventArgs e)
        {
            if (lvFlagTypes.SelectedItems.Count == 0)
                return;

            if (MessageBox.Show(this, "Zmazaním tohto typu značky odstránite aj všetky záznamy, ktoré boli vytvorené pomocou tohto typu značky. \n\r Chcete pokračovať ?",
                    "Upozornenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // vymazanie udalosti
                lvFlagTypes.SelectedItems[0].Remove();
                SettingChanged(sender, e);
            }
        }

        private void lvPopups_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lvPopups_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // See lvFlagTypes_DrawItem.
            e.DrawDefault = Type.GetType("Mono.Runtime") == null;
        }

        /// <summary>
        /// Same swatch painting as lvFlagTypes_DrawSubItem, but the colour is the Color boxed in
        /// the row's Tag, and it is drawn in column 1.
        /// </summary>
        private void lvPopups_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;

            if (e.ColumnIndex == 1)
            {
                Color color = (Color)e.Item.Tag;

                Pen p = new Pen(Helpers.RGBHSL.ModifyBrightness(color, 0.8));
                Brush b = new SolidBrush(color);

                Rectangle rect = e.Bounds;
                rect.Inflate(-15, -3);
                e.Graphics.FillRectangle(b, rect);
                rect.Width -= 1;
                rect.Height -= 1;
                e.Graphics.DrawRectangle(p, rect);
                b.Dispose();
                p.Dispose();

                e.DrawDefault = false;
            }
        }

        /// <summary>
        /// Raised both by user clicks on the checkboxes and by tsmiTurnOn_Click. During
        /// LoadSettings it is suppressed through loading.
        /// </summary>
        private void lvPopups_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            SettingChanged(sender, e);
        }

        /// <summary>
        /// Together with SelectedIndexChanged, this makes control events raised while the tab
        /// switches be ignored by SettingChanged. It also clears loading after the switch.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            loading = true;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            loading = false;
        }

        /// <summary>
        /// Swaps the row upward by removing it and inserting it one place earlier. This relies on
        /// cmsEventTypes_Opening having disabled the item for the first row, since index 0 would
        /// insert at -1.
        /// </summary>
        private void tsmiMoveFlagTypeUp_Click(object sender, EventArgs e)
        {
            if (lvFlagTypes.SelectedItems.Count == 0)
                return;

            ListViewItem tmp = lvFlagTypes.SelectedItems[0];
            int indx = tmp.Index;
            tmp.Remove();
            lvFlagTypes.Items.Insert((indx -1), tmp);
            SettingChanged(sender, e);
        }

        /// <summary>
        /// Mirror of the move-up step. It relies on the menu being disabled for the last row.
        /// </summary>
        private void tsmiMoveFlagTypeDown_Click(object sender, EventArgs e)
        {
            if (lvFlagTypes.SelectedItems.Count == 0)
                return;

            ListViewItem tmp = lvFlagTypes.SelectedItems[0];
            int indx = tmp.Index;
            tmp.Remove();
            lvFlagTypes.Items.Insert((indx +1 ), tmp);
            SettingChanged(sender, e);
        }

        /// <summary>
        /// Runs on every close, including Cancel and the window's close button. Pending edits are
        /// offered for saving here, and the close cannot be cancelled by the answer.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Mono raises FormClosing as soon as bSave sets the DialogResult, before bSave_Click
            // saves, so the question would come on Save.
            if (Type.GetType("Mono.Runtime") != null && DialogResult == DialogResult.OK)
                return;
            SettingChangedQuestion();
        }

        /// <summary>
        /// Suppresses the whole popup menu when no row is selected. Otherwise, of the two switch
        /// items only the one that would change the row's state is enabled.
        /// </summary>
        private void cmsPopups_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (lvPopups.SelectedItems.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            tsmiTurnOn.Enabled = !lvPopups.SelectedItems[0].Checked;
            tsmiTurnOff.Enabled = lvPopups.SelectedItems[0].Checked;
        }

        /// <summary>
        /// Shared by the switch-on and switch-off menu items; their designer Tags "1" and "0" pick
        /// the state. Changing Checked raises lvPopups_ItemChecked, which records the change.
        /// </summary>
        private void tsmiTurnOn_Click(object sender, EventArgs e)
        {
            if (lvPopups.SelectedItems.Count == 0)
                return;

            if (((ToolStripMenuItem)sender).Tag.ToString() == "1")
                lvPopups.SelectedItems[0].Checked = true;
            else
                lvPopups.SelectedItems[0].Checked = false;
        }

        /// <summary>
        /// The Delete key reuses the menu handler, including its confirmation and empty-selection
        /// guard.
        /// </summary>
        private void lvFlagTypes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                tsmiEvenDelete_Click(sender, e);
        }

        /// <summary>
        /// The Delete key reuses the menu handler, which removes the selected bookmark without
        /// confirmation.
        /// </summary>
        private void lvBookmarks_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                tsmiDeleteBookmark_Click(sender, e);
        }

        private void tsmiAddBookmark_Click(object sender, EventArgs e)
        {
            // No row is being edited: a new bookmark must differ from every row.
            lvBookmarks.SelectedItems.Clear();
            // The new row takes the coordinates and description returned by the dialog. Its Point
            // Tag mirrors what LoadSettings builds.
            using (MapBookmarkForm f = new MapBookmarkForm())
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    ListViewItem item;

                    item = new ListViewItem(f.XPos.ToString());
                    item.SubItems.Add(f.YPos.ToString());
                    item.SubItems.Add(f.Describtion);
                    item.Tag = new Point(f.XPos, f.YPos);
                    lvBookmarks.Items.Add(item);
                    SettingChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Prefills the dialog from the selected row. The row stays selected while the dialog is
        /// open, so IsXYMapBookmarkDuplicate skips it. On OK all three cells and the Point Tag are
        /// rewritten.
        /// </summary>
        private void tsmiEditBookmark_Click(object sender, EventArgs e)
        {
            if (lvBookmarks.SelectedItems.Count == 0)
                return;
            using (MapBookmarkForm f = new MapBookmarkForm())
            {
                ListViewItem item = lvBookmarks.SelectedItems[0];
                Point p = (Point)item.Tag;

                f.XPos = p.X;
                f.YPos = p.Y;
                f.Describtion = item.SubItems[2].Text;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    item.Text = f.XPos.ToString();
                    item.SubItems[1].Text = f.YPos.ToString();
                    item.SubItems[2].Text = f.Describtion;
                    item.Tag = new Point(f.XPos, f.YPos);
                    SettingChanged(sender, e);
                }
            }
        }

        private void tsmiDeleteBookmark_Click(object sender, EventArgs e)
        {
            if (lvBookmarks.SelectedItems.Count == 0)
                return;

             lvBookmarks.SelectedItems[0].Remove();
             SettingChanged(sender, e);
        }

        /// <summary>
        /// Same enabling rules as the flag-type menu. Edit and delete need a selection, and moving
        /// is blocked at the matching end of the list.
        /// </summary>
        private void cmsBookmarks_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool enabled = (lvBookmarks.SelectedItems.Count != 0);

            tsmiDeleteBookmark.Enabled = enabled;
            tsmiEditBookmark.Enabled = enabled;

            toolStripMenuItem1.Enabled = (enabled && lvBookmarks.SelectedItems[0].Index != 0);
            toolStripMenuItem2.Enabled = (enabled && (lvBookmarks.SelectedItems[0].Index != lvBookmarks.Items.Count - 1));
        }

        /// <summary>
        /// Unlike the flag-type version, it checks the first-row case itself before moving.
        /// </summary>
        private void tsmiMoveUpBookmark_Click(object sender, EventArgs e)
        {
             if(lvBookmarks.SelectedItems.Count == 0 || lvBookmarks.SelectedItems[0].Index == 0) return;
             
             ListViewItem tmp = lvBookmarks.SelectedItems[0];
             int indx = tmp.Index;
             tmp.Remove();
             lvBookmarks.Items.Insert((indx - 1), tmp);
             SettingChanged(sender, e);
        }

        private void tsmiMoveDownBookmark_Click(object sender, EventArgs e)
        {
            if (lvBookmarks.SelectedItems.Count == 0 || lvBookmarks.SelectedItems[0].Index == (lvBookmarks.Items.Count - 1) ) return;

            ListViewItem tmp = lvBookmarks.SelectedItems[0];
            int indx = tmp.Index;
            tmp.Remove();
            lvBookmarks.Items.Insert((indx + 1), tmp);
            SettingChanged(sender, e);
        }

         /// <summary>
        /// Skontroluje či daný bookmark (X,Y) je unikátny v aktuálnom zozname bookmarkov (checkuje pri editácii)
        /// </summary>
        /// <param name="X">X</param>
        /// <param name="Y">Y</param>
        /// <returns>Vracia či je X,Y duplicitná v zozname?</returns>
        public bool IsXYMapBookmarkDuplicate(int X, int Y)
        {
            // Example: with rows (10,20) and (30,40) and (10,20) selected, checking (10,20)
            // returns false and checking (30,40) returns true. With no selection, every row is
            // compared.
            ListViewItem editedItem = (lvBookmarks.SelectedItems.Count > 0) ? lvBookmarks.SelectedItems[0] : null;
            Point p;
            foreach (ListViewItem item in lvBookmarks.Items)
            {
                if (editedItem == item) continue; // na toho treba kedze sa meni
                p = (Point)item.Tag;
                if (p.X == X && p.Y == Y) return true;
            }

            return false;
        }

        /// <summary>
        /// Edit and delete are offered only for highlights of type ALLIANCE or PLAYER. Rows of any
        /// other type cannot be changed from this list.
        /// </summary>
        private void cmsHighlights_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool enabled = (lvHighlights.SelectedItems.Count != 0);

            tsmiDeleteHighlight.Enabled = enabled;
            Highlight h = enabled ? (Highlight)lvHighlights.SelectedItems[0].Tag : null;
            tsmiEditHightlight.Enabled = enabled && h != null && (h.HighlightType == HighlightType.ALLIANCE || h.HighlightType == HighlightType.PLAYER);
            tsmiDeleteHighlight.Enabled = enabled && h != null && (h.HighlightType == HighlightType.ALLIANCE || h.HighlightType == HighlightType.PLAYER);
        }

        private void lvHighlights_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void lvHighlights_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // See lvFlagTypes_DrawItem.
            e.DrawDefault = Type.GetType("Mono.Runtime") == null;
        }

        /// <summary>
        /// Draws the colour swatch in column 3 from the Highlight's Color, the same way the other
        /// lists do. The first three columns use default drawing.
        /// </summary>
        private void lvHighlights_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            Highlight h = ((Highlight)e.Item.Tag);

            e.DrawDefault = true;

            if (e.ColumnIndex == 3)
            {
                Pen p = new Pen(Helpers.RGBHSL.ModifyBrightness(h.Color, 0.8));
                Brush b = new SolidBrush(h.Color);

                Rectangle rect = e.Bounds;
                rect.Inflate(-15, -3);
                e.Graphics.FillRectangle(b, rect);
                rect.Width -= 1;
                rect.Height -= 1;
                e.Graphics.DrawRectangle(p, rect);
                b.Dispose();
                p.Dispose();

                e.DrawDefault = false;
            }
        }

        /// <summary>
        /// Builds a new Highlight from the dialog fields. The row layout must stay the same as in
        /// LoadSettings, because SaveSettings reads only the Tag and the draw handler paints column
        /// 3.
        /// </summary>
        private void tsmiAddHighlight_Click(object sender, EventArgs e)
        {
            using (MapHighlightForm f = new MapHighlightForm())
            {
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    Highlight h = new Highlight();
                    h.ConditionText = f.ConditionText;
                    h.Priority = f.Priority;
                    h.HighlightType = f.HighlightType;
                    h.WarnBeforeAttack = f.WarnBeforeAttack;
                    h.ConditionType = f.ConditionType;
                    h.Color = f.HighlightColor;

                    ListViewItem lvi = new ListViewItem(HighlightConditionToDescription(h));
                    lvi.SubItems.Add(h.Priority.ToString());
                    lvi.SubItems.Add(h.WarnBeforeAttack ? "Áno" : "Nie");
                    lvi.SubItems.Add(""); // stub
                    lvi.UseItemStyleForSubItems = false;
                    lvi.Tag = h;
                    lvHighlights.Items.Add(lvi);

                    SettingChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Prefills the dialog from the Highlight in the selected row. On OK it writes the values
        /// back into that same object and refreshes the three text cells.
        /// </summary>
        private void tsmiEditHightlight_Click(object sender, EventArgs e)
        {
            if (lvHighlights.SelectedItems.Count == 0)
                return;

            Highlight h = (Highlight)lvHighlights.SelectedItems[0].Tag;

            using (MapHighlightForm f = new MapHighlightForm())
            {
                f.ConditionText = h.ConditionText;
                f.ConditionType = h.ConditionType;
                f.HighlightType = h.HighlightType;
                f.Priority = h.Priority;
                f.WarnBeforeAttack = h.WarnBeforeAttack;
                f.HighlightColor = h.Color;

                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    h.ConditionText = f.ConditionText;
                    h.Priority = f.Priority;
                    h.HighlightType = f.HighlightType;
                    h.WarnBeforeAttack = f.WarnBeforeAttack;
                    h.ConditionType = f.ConditionType;
                    h.Color = f.HighlightColor;

                    ListViewItem lvi = lvHighlights.SelectedItems[0];
                    lvi.Text = HighlightConditionToDescription(h);
                    lvi.SubItems[1].Text = h.Priority.ToString();
                    lvi.SubItems[2].Text = h.WarnBeforeAttack ? "Áno" : "Nie";

                    SettingChanged(sender, e);
                }
            }
        }

        /// <summary>
        /// Example: ALLIANCE with CONTAINS and text abc gives NA obsahuje "abc". PLAYER with EQUAL
        /// gives MH = "abc". Any other condition type gives the regular-expression wording. Other
        /// highlight types show only the raw condition text.
        /// </summary>
        private string HighlightConditionToDescription(Highlight highlight)
        {
            string desc = "";

            if (highlight.HighlightType == HighlightType.ALLIANCE)
                desc = "NA ";
            else if (highlight.HighlightType == HighlightType.PLAYER)
                desc = "MH ";

            if (desc != "")
            {
                if (highlight.ConditionType == HighlightConditionType.CONTAINS)
                    desc += "obsahuje \"" + highlight.ConditionText + "\"";
                else if (highlight.ConditionType == HighlightConditionType.EQUAL)
                    desc += '=' + " \"" + highlight.ConditionText + "\"";
                else
                    desc += "vyhovuje RV \"" + highlight.ConditionText + "\"";
            }
            else
                desc += highlight.ConditionText;

            return desc;
        }

        private void tsmiDeleteHighlight_Click(object sender, EventArgs e)
        {
            if (lvHighlights.SelectedItems.Count == 0)
                return;

            lvHighlights.SelectedItems[0].Remove();
            SettingChanged(sender, e);
        }

        /// <summary>
        /// Clears the sound to "", the same value LoadSettings shows as "&lt;žiadny&gt;".
        /// </summary>
        private void tsmiRemoveSound_Click(object sender, EventArgs e)
        {
            if (lvPopups.SelectedItems.Count == 0)
                return;

            lvPopups.SelectedItems[0].SubItems[2].Tag = "";
            lvPopups.SelectedItems[0].SubItems[2].Text = "<žiadny>";
            SettingChanged(sender, e);
        }

        private void tsmiSetSound_Click(object sender, EventArgs e)
        {
            if (lvPopups.SelectedItems.Count == 0)
                return;

            string sound = (string)lvPopups.SelectedItems[0].SubItems[2].Tag;

            // An empty value, or a bare file name with no directory separator, opens the dialog in
            // the sounds folder under Utils.ApplicationPath. A full path is preselected instead.
            if (sound == "" || !sound.Contains( System.IO.Path.DirectorySeparatorChar.ToString()  ))
            {
                // neplatna cesta texe sa nastani default
                openFileDialog.InitialDirectory = Utils.ApplicationPath + "sounds";
            }
            else
            {
                // existujuca cesta sa natavi 
                openFileDialog.FileName = sound;
            }

            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                string newSound = openFileDialog.FileName;

                // Both directories are lowercased, so the comparison ignores case. For defDir,
                // GetDirectoryName of a path ending in a separator returns the sounds folder
                // itself.
                string dirName = System.IO.Path.GetDirectoryName(openFileDialog.FileName).ToLower();
                string defDir = System.IO.Path.GetDirectoryName(Utils.ApplicationPath + "sounds" + System.IO.Path.DirectorySeparatorChar).ToLower();

                // A file chosen directly from the sounds folder is stored as its bare name, for
                // example alarm.wav. Files from any other folder keep their full path.
                if (dirName == defDir)
                    newSound = System.IO.Path.GetFileName(openFileDialog.FileName);

                lvPopups.SelectedItems[0].SubItems[2].Tag = newSound;
                lvPopups.SelectedItems[0].SubItems[2].Text = newSound;
                SettingChanged(sender, e);

            }

        }
    }
}
