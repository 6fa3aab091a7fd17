/*
 * Holds one popup's data and, when a PopupForm is attached, pushes text and time changes to that
 * form so its display stays current.
 */
using System;
using System.Drawing;
using System.Data.SQLite;
using System.Windows.Forms;

using SytaRix.Lorberix.Forms;
using SytaRix.Lorberix.Abstracts;


namespace SytaRix.Lorberix.Popups {
    public class PopupItem {
        public PopupForm PopupForm;
        public PopupType Type;
        public string ServerName;
        public string Village;
        public int VillageID;
        public int Index;
        public Color Color;
        public string Sound;
        private string _Text;
        public string Link;

        public string Text {
            get { return this._Text; }
            set {
                this._Text = value;

                // With no form attached, the new text is only stored.
                if (PopupForm != null)
                    PopupForm.UpdateText();
            }
        }

        /// <summary>
        /// Set when the item is created; only UpdateTime changes it, since Time has no setter.
        /// </summary>
        private DateTime _Time = DateTime.Now;
        public DateTime Time { get { return this._Time; } }

        public void UpdateTime() {
            this._Time = DateTime.Now;
            
            if (PopupForm != null)
                PopupForm.UpdateTime();
        }
    }
}
