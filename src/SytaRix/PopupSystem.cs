/*
 * Keeps an ordered list of notification items per server and village, and either shows each one as
 * its own popup form or, in silent mode, holds it back and sums it up in the tray icon's tooltip.
 * The add methods check per-server settings, fold a repeat of the same type, server and village
 * into the existing item by moving it to the end of the list, and otherwise build a new item with
 * text, link, color and sound. List position sets each item's Index, which Reposition renumbers
 * after removals. UpdateTrayPopup counts the items that have no form, and it writes TrayIcon.Text,
 * so SetTrayIcon has to be called before any silent-mode path reaches it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SytaRix.Lorberix.Popups;

namespace SytaRix
{
    public class PopupSystem
    {
        /// <summary>
        /// Tray icon whose tooltip UpdateTrayPopup rewrites; it stays null until SetTrayIcon is
        /// called.
        /// </summary>
        private NotifyIcon TrayIcon;
        public void SetTrayIcon(NotifyIcon trayIcon)
        {
            TrayIcon = trayIcon;
        }
        
        /// <summary>
        /// Order matters here: an item's position gives its 1-based Index, refreshed items are
        /// moved to the end, and the last item without a form supplies the tray text.
        /// </summary>
        private List<PopupItem> popupItems = new List<PopupItem>();

        /// <summary>
        /// Passes an empty village and villageID 0, so popups added this way are merged by type and
        /// server alone.
        /// </summary>
        public void AddPopup(PopupType type, string server)
        {
            AddPopup(type, server, "", 0);
        }

        public void AddPopup(PopupType type, string server, string village, int villageID)
        {
            AddPopup(type, server, village, villageID, "");
        }

        public void AddPopup(PopupType type, string serverName, string village, int villageID, string extraParam)
        {
            // Server-wide switch that defaults to true, so popups appear unless the setting is
            // stored as false. Core.Servers is indexed by serverName again on every settings read
            // below.
            if (!Core.Servers[serverName].sqlSettings.GetSetting("show_popups", true))
            {
                return;
            }
            // Per-type opt-out checked before any item is touched. Oasis attacks, village attacks
            // and unlisted types default to off; the others default to on. Any type without its
            // own case falls to popup_unknown.
            switch (type)
            {
                case PopupType.Message:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_new_message", true)) return;
                    break;
                case PopupType.Report:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_new_report", true)) return;
                    break;
                case PopupType.BuildComplete:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_build_finished", true)) return;
                    break;
                case PopupType.ArmyReturn:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_army_return", true)) return;
                    break;
                case PopupType.MyAttack:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_army_attack", true)) return;
                    break;
                case PopupType.Reinforcement:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_army_help_village", true)) return;
                    break;
                case PopupType.AttackOasis:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_attack_oase2", false)) return;
                    break;
                case PopupType.AttackOnMe:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_attack_village2", false)) return;
                    break;
                case PopupType.ReinforcementOasis:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_army_help_oase", true)) return;
                    break;
                default:
                    if (!Core.Servers[serverName].sqlSettings.GetSetting("popup_unknown", false)) return;
                    break;
            }
            // A repeat of the same type, server and village refreshes the existing item and moves
            // it to the end instead of adding a second entry. Returning right after Remove and Add
            // leaves the foreach before the enumerator advances again, which List<T> rejects once
            // the list has been modified.
            foreach (PopupItem p in popupItems)
            {
                if(p.Type == type && p.ServerName == serverName && p.VillageID == villageID)
                {
                    p.UpdateTime();
                    popupItems.Remove(p);
                    popupItems.Add(p);
                    return;
                }
            }

            // The item is added before its fields are set, so Count already includes it and Index
            // becomes its 1-based position; with two items listed, the new one gets Index 3.
            PopupItem item = new PopupItem();
            popupItems.Add(item);

            item.ServerName = serverName;
            item.Type = type;
            item.VillageID = villageID;
            item.Village = village;
            item.Index = popupItems.Count;
            // Default link; only the Message and Report cases replace it.
            item.Link = "dorf1.php";
            // Text, color and sound depend on the type; color and sound come from per-type
            // settings, each with the default shown.
            switch (type)
            {
                case PopupType.Message:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_new_message", true))
                    {
                        // Message and Report items are not tied to a village: VillageID is stored
                        // as 0 and Link is replaced.
                        item.VillageID = 0;
                        item.Link = "nachrichten.php";
                        item.Text = "Nová správa";
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_new_message", System.Drawing.Color.Yellow);
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_new_message", "popup.wav");
                    }
                    break;
                case PopupType.Report:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_new_report", true))
                    {
                        item.VillageID = 0;
                        item.Link = "berichte.php";
                        item.Text = "Nové hlásenie";
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_new_report", System.Drawing.Color.FromArgb(128, 255, 128));
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_new_report", "popup.wav");
                    }
                    break;
                case PopupType.BuildComplete:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_build_finished", true))
                    {
                        // extraParam is used only here, formatted into the text of a finished
                        // build.
                        item.Text = string.Format("Ukončené: {0}", extraParam);
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_build_finished", System.Drawing.Color.FromArgb(128, 128, 255));
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_build_finished", "popup.wav");
                    }
                    break;
                case PopupType.ArmyReturn:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_army_return", true))
                    {
                        item.Text = "Vojaci dorazili do tvojej dediny";
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_army_return", System.Drawing.Color.FromArgb(68, 221, 75));
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_army_return", "popup.wav");
                    }
                    break;
                case PopupType.MyAttack:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_army_attack", true))
                    {
                        item.Text = "Vojaci dorazili a zaútočili";
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_army_attack", System.Drawing.Color.FromArgb(255, 255, 128));
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_army_attack", "popup.wav");
                    }
                    break;
                case PopupType.Reinforcement:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_army_help_village", true))
                    {
                        item.Text = "Vojaci dorazili na pomoc";
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_army_help_village", System.Drawing.Color.FromArgb(255, 72, 237));
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_army_help_village", "popup.wav");
                    }
                    break;
                case PopupType.AttackOasis:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_attack_oase2", false))
                    {
                        item.Text = "Útok na tvoje údolie";
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_attack_oase2", System.Drawing.Color.FromArgb(255, 140, 140));
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_attack_oase2", "popup.wav");
                    }
                    break;
                case PopupType.AttackOnMe:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_attack_village2", false))
                    {
                        item.Text = "Útok na tvoju dedinu";
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_attack_village2", System.Drawing.Color.FromArgb(255, 140, 140));
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_attack_village2", "popup.wav");
                    }
                    break;
                case PopupType.ReinforcementOasis:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_army_help_oase", true))
                    {
                        item.Text = "Vojaci dorazili na pomoc do údolia";
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_army_help_oase", System.Drawing.Color.FromArgb(248, 225, 97));
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_army_help_oase", "popup.wav");
                    }
                    break;
                default:
                    if (Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_unknown", false))
                    {
                        item.Text = "Neznáma udalosť";
                        item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_unknown", System.Drawing.Color.FromArgb(224, 224, 224));
                        item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_unknown", "popup.wav");
                    }
                    break;
            }
            // In silent mode no form is created. A null PopupForm is how UpdateTrayPopup and
            // ShowLastPopup recognise a held-back item.
            if (!Core.sillentMode)
            {
                item.PopupForm = new PopupForm(this, item);
                item.PopupForm.ShowPopup();
            }
            else
            {
                UpdateTrayPopup();
            }
        }

        /// <summary>
        /// Returns the first item in list order with a matching type and server. A villageID of -1
        /// matches any village; any other value must match exactly. Returns null when nothing
        /// matches.
        /// </summary>
        private PopupItem GetPopupSingle(PopupType type, string server, int villageID)
        {
            foreach (PopupItem i in popupItems)
            {
                if (i.Type == type && i.ServerName == server)
                {
                    if (i.VillageID == villageID || villageID == -1)
                    {
                        return i;
                    }
                }
            }
            return null;
        }

        public void RemovePopup(PopupType type, string server)
        {
            // The lookup uses villageID 0, so it matches only items stored with village 0, such as
            // messages and reports. Only the first match is removed.
            PopupItem item = GetPopupSingle(type, server, 0);
            if (item == null)
            {
                return;
            }

            // A held-back item has no form, so there is nothing to close.
            if (item.PopupForm != null)
            {
                item.PopupForm.Close();
                item.PopupForm.Dispose();
            }
            popupItems.Remove(item);
            // Renumbers the remaining items so that their stacked positions close the gap.
            Reposition();
        }

        /// <summary>
        /// Handles a form that has closed: it finds the owning item, disposes the form and drops
        /// the item. If pf is null or owned by no item, only Reposition runs.
        /// </summary>
        public void PopupClose(PopupForm pf)
        {
            foreach (PopupItem i in popupItems)
            {
                if (i.PopupForm == pf && pf != null)
                {
                    pf.Dispose();
                    pf = null;
                    popupItems.Remove(i);
                    // Break is required because the list was just modified inside the foreach.
                    break;
                }
            }
            Reposition();
        }

        public void Reposition()
        {
            // In silent mode forms are neither created nor moved; only the tray summary is
            // refreshed.
            if (Core.sillentMode)
            {
                UpdateTrayPopup();
                return;
            }
            // Renumbers every item from 1 by list position and creates forms for items that lack
            // one. Calling this after silent mode ends therefore shows every held-back item.
            for (int index = 0; index < popupItems.Count; index++)
            {
                PopupItem item = popupItems[index];
                item.Index = index + 1;
                if (item.PopupForm == null)
                {
                    item.PopupForm = new PopupForm(this, item);
                }
                item.PopupForm.Reposition();
                // Only forms not yet visible are shown; forms that are already visible are just
                // moved to their new slot.
                if (!item.PopupForm.Visible)
                {
                    item.PopupForm.ShowPopup();
                }
            }
        }

        /// <summary>
        /// Village-attack popup gated by popup_attack_village1, which defaults to on. It uses
        /// PopupType.AttackOnMe, the same type AddPopup uses, so items from both paths merge by
        /// server and village. The text carries the total, for example attacks = 3 gives "(celkovo:
        /// 3)".
        /// </summary>
        public void AddPopupAttack(string server, int attacks, string village, int villageID)
        {
            if (!Core.Servers[server].sqlSettings.GetSetting("show_popups", true))
            {
                return;
            }
            if (!Core.Servers[server].sqlSettings.GetSetting("popup_attack_village1", true))
            {
                return;
            }

            foreach (PopupItem p in popupItems)
            {
                if (p.Type == PopupType.AttackOnMe && p.ServerName == server && p.VillageID == villageID)
                {
                    // The existing item keeps its form. Only its time and total are updated, and
                    // it is moved to the end of the list.
                    p.UpdateTime();
                    p.Text = "Nový útok! (celkovo: " + attacks + ")";
                    popupItems.Remove(p);
                    popupItems.Add(p);
                    return;
                }
            }

            PopupItem item = new PopupItem();
            item.ServerName = server;
            item.Type = PopupType.AttackOnMe;
            item.VillageID = villageID;
            item.Village = village;
            popupItems.Add(item);
            // The item was added on the previous line, so Count equals its 1-based position at the
            // end.
            item.Index = popupItems.Count;
            item.Text = "Nový útok! (celkovo: " + attacks + ")";
            item.Link = "dorf1.php";
            item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_attack_village1", System.Drawing.Color.FromArgb(244, 62, 66));
            item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_attack_village1", "popup.wav");
            if (!Core.sillentMode)
            {
                item.PopupForm = new PopupForm(this, item);
                item.PopupForm.ShowPopup();
            }
            else
            {
                UpdateTrayPopup();
            }
        }

        /// <summary>
        /// Works like AddPopupAttack for oasis attacks, with PopupType.AttackOasis and the oase1
        /// settings, which default to on.
        /// </summary>
        public void AddPopupAttackOasis(string server, int attacks, string village, int villageID)
        {
            if (!Core.Servers[server].sqlSettings.GetSetting("show_popups", true))
            {
                return;
            }
            if (!Core.Servers[server].sqlSettings.GetSetting("popup_attack_oase1", true))
            {
                return;
            }

            foreach (PopupItem p in popupItems)
            {
                if (p.Type == PopupType.AttackOasis && p.ServerName == server && p.VillageID == villageID)
                {
                    p.UpdateTime();
                    p.Text = "Nový útok na údolie! (celkovo: " + attacks + ")";
                    popupItems.Remove(p);
                    popupItems.Add(p);
                    // Renumbers after the move so that the refreshed item's form takes the last
                    // slot.
                    Reposition();
                    return;
                }
            }

            PopupItem item = new PopupItem();
            item.ServerName = server;
            item.Type = PopupType.AttackOasis;
            item.VillageID = villageID;
            item.Village = village;
            popupItems.Add(item);
            item.Index = popupItems.Count;
            item.Text = "Nový útok na údolie! (celkovo: " + attacks + ")";
            item.Link = "dorf1.php";
            item.Color = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_color_attack_oase1", System.Drawing.Color.FromArgb(244, 62, 66));
            item.Sound = Core.Servers[item.ServerName].sqlSettings.GetSetting("popup_sound_attack_oase1", "popup.wav");
            if (!Core.sillentMode)
            {
                item.PopupForm = new PopupForm(this, item);
                item.PopupForm.ShowPopup();
            }
            else
            {
                UpdateTrayPopup();
            }
        }

        /// <summary>
        /// Builds the tray tooltip from the held-back items and turns tray blinking on or off.
        /// </summary>
        public void UpdateTrayPopup()
        {
            int i = 0;
            string text = "";
            PopupItem last = null;
            foreach (PopupItem p in popupItems)
            {
                // An item with no form is a popup held back in silent mode, and these are the ones
                // the tray reports. After the loop, last holds the last such item in list order.
                if (p.PopupForm == null)
                {
                    i++;
                    last = p;
                }
            }
            // With nothing held back, the tooltip is reset and blinking stops.
            if(i == 0)
            {
                TrayIcon.Text = "SytaRix";
                Core.frmMain.TrayIconBlinking(false);
                return;
            }
            // The tooltip shows the last held-back item's text and then the count; with three
            // items held back, the count reads 3.
            text = last.Text + "\n" + "Počet upozornení: " + i;
            // Setting NotifyIcon.Text to more than 63 characters throws ArgumentException, so the
            // text is cut to 63 characters first.
            if (text.Length > 63) text = text.Substring(0, 63);//max 63 chars
            TrayIcon.Text = text;
            Core.frmMain.TrayIconBlinking(true);
        }
        /// <summary>
        /// Shows at most one held-back item, the first one without a form in list order, then
        /// refreshes the tray so that the count drops by one.
        /// </summary>
        public void ShowLastPopup()
        {
            if (popupItems.Count == 0)
            {
                return;
            }
            for (int index = 0; index < popupItems.Count; index++)
            {
                PopupItem item = popupItems[index];
                if (item.PopupForm == null)
                {
                    // Index is set from this item's list position so that Reposition places the
                    // new form in its own slot.
                    item.Index = index + 1;
                    item.PopupForm = new PopupForm(this, item);
                    item.PopupForm.Reposition();
                    // The loop stops only after a form is actually shown. If a new form already
                    // reports Visible, the loop goes on to the next held-back item.
                    if (!item.PopupForm.Visible)
                    {
                        item.PopupForm.ShowPopup();
                        break;
                    }
                }
            }
            UpdateTrayPopup();
        }
    }
}
