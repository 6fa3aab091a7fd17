/*
 * Shows a borderless, topmost popup next to the mouse cursor that describes one map tile: owner,
 * village, population, alliance, tribe, cranny, note, timestamp and four resource figures.
 * ShowTooltip fills the labels from a MapItem and looks up a cached field layout type for the
 * tile's kid in the x_world_cid table. If no type is cached and a cid is given, it positions the
 * window first and then starts an asynchronous download of karte.php. The completion handler
 * parses the layout type, stores it in the same table, and updates the labels only while the
 * tooltip still shows that tile. The mapItem and cid fields carry the current tile from
 * ShowTooltip to the download code.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.Resources;
using SytaRix.Lorberix.Races;
using SytaRix.Lorberix;

namespace SytaRix
{
    #region Map Tooltip

    public class MapTooltip : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel pMain;
        private Panel pCaption;
        private Label lUserText;
        public Label lUser;
        private Label lPopText;
        public Label lPop;
        private Label lAllyText;
        public Label lAlly;
        private Label lRaceText;
        public Label lRace;
        private Label lCrannyText;
        public Label lCranny;
        private Label lNoteText;
        public Label lVillage;
        public Label lPosition;
        public Label lNote;
        public PictureBox pbRace;
        public Label lDateTime;
        private Label lDateTimeText;
        private System.Windows.Forms.Timer downTimer;
        private PictureBox pictureBox1;
        public Label lCrop;
        private PictureBox pictureBox4;
        public Label lIron;
        private PictureBox pictureBox3;
        public Label lClay;
        private PictureBox pictureBox2;
        public Label lWood;
        /// <summary>
        /// Holds at most one client at a time; DownloadResources cancels and disposes the previous
        /// one before creating a new one.
        /// </summary>
        private System.Net.WebClient webClient;
        /// <summary>
        /// Supplies the database connection for the layout cache and the server name used in
        /// download URLs.
        /// </summary>
        private Server serverData;
        /// <summary>
        /// Tile last passed to ShowTooltip; the download URL uses its kid, and the completion
        /// handler compares against it to discard results for tiles no longer shown.
        /// </summary>
        private MapItem mapItem;
        private string cid;

        /// <summary>
        /// Besides the designer components, this cancels any download still in flight before
        /// disposing the client, so no completion handler updates labels on a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                if (webClient != null)
                {
                    if (webClient.IsBusy)
                        webClient.CancelAsync();
                    webClient.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// pMain sits at (1,1) inside a 311x158 client area, and with the form's 1-pixel padding
        /// and green back colour this leaves a one-pixel frame. pbRace is added to the form before
        /// pMain, so it is above the panel in z-order and overlays the panel's right side.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pMain = new System.Windows.Forms.Panel();
            this.lCrop = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.lIron = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lClay = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lWood = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lDateTime = new System.Windows.Forms.Label();
            this.lDateTimeText = new System.Windows.Forms.Label();
            this.lNote = new System.Windows.Forms.Label();
            this.pCaption = new System.Windows.Forms.Panel();
            this.lVillage = new System.Windows.Forms.Label();
            this.lPosition = new System.Windows.Forms.Label();
            this.lUserText = new System.Windows.Forms.Label();
            this.lUser = new System.Windows.Forms.Label();
            this.lPopText = new System.Windows.Forms.Label();
            this.lPop = new System.Windows.Forms.Label();
            this.lAllyText = new System.Windows.Forms.Label();
            this.lAlly = new System.Windows.Forms.Label();
            this.lRaceText = new System.Windows.Forms.Label();
            this.lRace = new System.Windows.Forms.Label();
            this.lCrannyText = new System.Windows.Forms.Label();
            this.lCranny = new System.Windows.Forms.Label();
            this.lNoteText = new System.Windows.Forms.Label();
            this.pbRace = new System.Windows.Forms.PictureBox();
            this.downTimer = new System.Windows.Forms.Timer(this.components);
            this.pMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pCaption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRace)).BeginInit();
            this.SuspendLayout();
            // 
            // pMain
            // 
            this.pMain.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(255)))), ((int)(((byte)(213)))));
            this.pMain.Controls.Add(this.lCrop);
            this.pMain.Controls.Add(this.pictureBox4);
            this.pMain.Controls.Add(this.lIron);
            this.pMain.Controls.Add(this.pictureBox3);
            this.pMain.Controls.Add(this.lClay);
            this.pMain.Controls.Add(this.pictureBox2);
            this.pMain.Controls.Add(this.lWood);
            this.pMain.Controls.Add(this.pictureBox1);
            this.pMain.Controls.Add(this.lDateTime);
            this.pMain.Controls.Add(this.lDateTimeText);
            this.pMain.Controls.Add(this.lNote);
            this.pMain.Controls.Add(this.pCaption);
            this.pMain.Controls.Add(this.lUserText);
            this.pMain.Controls.Add(this.lUser);
            this.pMain.Controls.Add(this.lPopText);
            this.pMain.Controls.Add(this.lPop);
            this.pMain.Controls.Add(this.lAllyText);
            this.pMain.Controls.Add(this.lAlly);
            this.pMain.Controls.Add(this.lRaceText);
            this.pMain.Controls.Add(this.lRace);
            this.pMain.Controls.Add(this.lCrannyText);
            this.pMain.Controls.Add(this.lCranny);
            this.pMain.Controls.Add(this.lNoteText);
            this.pMain.Location = new System.Drawing.Point(1, 1);
            this.pMain.Name = "pMain";
            this.pMain.Size = new System.Drawing.Size(309, 156);
            this.pMain.TabIndex = 15;
            // 
            // lCrop
            // 
            this.lCrop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lCrop.Location = new System.Drawing.Point(241, 140);
            this.lCrop.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lCrop.Name = "lCrop";
            this.lCrop.Size = new System.Drawing.Size(30, 14);
            this.lCrop.TabIndex = 39;
            this.lCrop.Text = "0";
            this.lCrop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::SytaRix.Properties.Resources.r_crop;
            this.pictureBox4.Location = new System.Drawing.Point(217, 141);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(18, 12);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox4.TabIndex = 38;
            this.pictureBox4.TabStop = false;
            // 
            // lIron
            // 
            this.lIron.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lIron.Location = new System.Drawing.Point(181, 140);
            this.lIron.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lIron.Name = "lIron";
            this.lIron.Size = new System.Drawing.Size(30, 14);
            this.lIron.TabIndex = 37;
            this.lIron.Text = "0";
            this.lIron.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::SytaRix.Properties.Resources.r_iron;
            this.pictureBox3.Location = new System.Drawing.Point(157, 141);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(18, 12);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox3.TabIndex = 36;
            this.pictureBox3.TabStop = false;
            // 
            // lClay
            // 
            this.lClay.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lClay.Location = new System.Drawing.Point(121, 140);
            this.lClay.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lClay.Name = "lClay";
            this.lClay.Size = new System.Drawing.Size(30, 14);
            this.lClay.TabIndex = 35;
            this.lClay.Text = "0";
            this.lClay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::SytaRix.Properties.Resources.r_clay;
            this.pictureBox2.Location = new System.Drawing.Point(97, 141);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 12);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 34;
            this.pictureBox2.TabStop = false;
            // 
            // lWood
            // 
            this.lWood.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lWood.Location = new System.Drawing.Point(61, 140);
            this.lWood.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lWood.Name = "lWood";
            this.lWood.Size = new System.Drawing.Size(30, 14);
            this.lWood.TabIndex = 33;
            this.lWood.Text = "0";
            this.lWood.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::SytaRix.Properties.Resources.r_wood;
            this.pictureBox1.Location = new System.Drawing.Point(37, 141);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 12);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 32;
            this.pictureBox1.TabStop = false;
            // 
            // lDateTime
            // 
            this.lDateTime.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lDateTime.Location = new System.Drawing.Point(85, 123);
            this.lDateTime.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lDateTime.Name = "lDateTime";
            this.lDateTime.Size = new System.Drawing.Size(125, 14);
            this.lDateTime.TabIndex = 31;
            // 
            // lDateTimeText
            // 
            this.lDateTimeText.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lDateTimeText.ForeColor = System.Drawing.Color.Black;
            this.lDateTimeText.Location = new System.Drawing.Point(3, 123);
            this.lDateTimeText.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lDateTimeText.Name = "lDateTimeText";
            this.lDateTimeText.Size = new System.Drawing.Size(76, 14);
            this.lDateTimeText.TabIndex = 30;
            this.lDateTimeText.Text = "Stav k:";
            // 
            // lNote
            // 
            this.lNote.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lNote.Location = new System.Drawing.Point(85, 107);
            this.lNote.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lNote.Name = "lNote";
            this.lNote.Size = new System.Drawing.Size(125, 14);
            this.lNote.TabIndex = 29;
            this.lNote.UseMnemonic = false;
            // 
            // pCaption
            // 
            this.pCaption.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(113)))), ((int)(((byte)(208)))), ((int)(((byte)(0)))));
            this.pCaption.Controls.Add(this.lVillage);
            this.pCaption.Controls.Add(this.lPosition);
            this.pCaption.Location = new System.Drawing.Point(0, 0);
            this.pCaption.Name = "pCaption";
            this.pCaption.Size = new System.Drawing.Size(309, 24);
            this.pCaption.TabIndex = 28;
            // 
            // lVillage
            // 
            this.lVillage.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lVillage.ForeColor = System.Drawing.Color.White;
            this.lVillage.Location = new System.Drawing.Point(0, 0);
            this.lVillage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 9);
            this.lVillage.Name = "lVillage";
            this.lVillage.Size = new System.Drawing.Size(238, 24);
            this.lVillage.TabIndex = 16;
            this.lVillage.Text = "Dedina";
            this.lVillage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lVillage.UseMnemonic = false;
            // 
            // lPosition
            // 
            this.lPosition.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lPosition.ForeColor = System.Drawing.Color.White;
            this.lPosition.Location = new System.Drawing.Point(238, 0);
            this.lPosition.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lPosition.Name = "lPosition";
            this.lPosition.Size = new System.Drawing.Size(71, 24);
            this.lPosition.TabIndex = 17;
            this.lPosition.Text = "-200, -200";
            this.lPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lUserText
            // 
            this.lUserText.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lUserText.ForeColor = System.Drawing.Color.Black;
            this.lUserText.Location = new System.Drawing.Point(3, 26);
            this.lUserText.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lUserText.Name = "lUserText";
            this.lUserText.Size = new System.Drawing.Size(76, 14);
            this.lUserText.TabIndex = 16;
            this.lUserText.Text = "Hráč:";
            // 
            // lUser
            // 
            this.lUser.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lUser.Location = new System.Drawing.Point(85, 26);
            this.lUser.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lUser.Name = "lUser";
            this.lUser.Size = new System.Drawing.Size(125, 14);
            this.lUser.TabIndex = 17;
            this.lUser.UseMnemonic = false;
            // 
            // lPopText
            // 
            this.lPopText.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lPopText.ForeColor = System.Drawing.Color.Black;
            this.lPopText.Location = new System.Drawing.Point(3, 42);
            this.lPopText.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lPopText.Name = "lPopText";
            this.lPopText.Size = new System.Drawing.Size(76, 14);
            this.lPopText.TabIndex = 18;
            this.lPopText.Text = "Obyvateľov:";
            // 
            // lPop
            // 
            this.lPop.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lPop.Location = new System.Drawing.Point(85, 42);
            this.lPop.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lPop.Name = "lPop";
            this.lPop.Size = new System.Drawing.Size(125, 14);
            this.lPop.TabIndex = 19;
            // 
            // lAllyText
            // 
            this.lAllyText.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lAllyText.ForeColor = System.Drawing.Color.Black;
            this.lAllyText.Location = new System.Drawing.Point(3, 58);
            this.lAllyText.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lAllyText.Name = "lAllyText";
            this.lAllyText.Size = new System.Drawing.Size(76, 14);
            this.lAllyText.TabIndex = 20;
            this.lAllyText.Text = "Aliancia:";
            // 
            // lAlly
            // 
            this.lAlly.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lAlly.Location = new System.Drawing.Point(85, 58);
            this.lAlly.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lAlly.Name = "lAlly";
            this.lAlly.Size = new System.Drawing.Size(125, 14);
            this.lAlly.TabIndex = 21;
            this.lAlly.UseMnemonic = false;
            // 
            // lRaceText
            // 
            this.lRaceText.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lRaceText.ForeColor = System.Drawing.Color.Black;
            this.lRaceText.Location = new System.Drawing.Point(3, 74);
            this.lRaceText.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lRaceText.Name = "lRaceText";
            this.lRaceText.Size = new System.Drawing.Size(76, 14);
            this.lRaceText.TabIndex = 22;
            this.lRaceText.Text = "Národ:";
            // 
            // lRace
            // 
            this.lRace.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lRace.Location = new System.Drawing.Point(85, 74);
            this.lRace.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lRace.Name = "lRace";
            this.lRace.Size = new System.Drawing.Size(125, 14);
            this.lRace.TabIndex = 23;
            // 
            // lCrannyText
            // 
            this.lCrannyText.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lCrannyText.ForeColor = System.Drawing.Color.Black;
            this.lCrannyText.Location = new System.Drawing.Point(3, 90);
            this.lCrannyText.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lCrannyText.Name = "lCrannyText";
            this.lCrannyText.Size = new System.Drawing.Size(76, 14);
            this.lCrannyText.TabIndex = 24;
            this.lCrannyText.Text = "Úkryt (odhad): ";
            // 
            // lCranny
            // 
            this.lCranny.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.lCranny.Location = new System.Drawing.Point(85, 90);
            this.lCranny.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lCranny.Name = "lCranny";
            this.lCranny.Size = new System.Drawing.Size(125, 14);
            this.lCranny.TabIndex = 25;
            // 
            // lNoteText
            // 
            this.lNoteText.Font = new System.Drawing.Font("Arial", 8.25F);
            this.lNoteText.ForeColor = System.Drawing.Color.Black;
            this.lNoteText.Location = new System.Drawing.Point(3, 107);
            this.lNoteText.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.lNoteText.Name = "lNoteText";
            this.lNoteText.Size = new System.Drawing.Size(76, 14);
            this.lNoteText.TabIndex = 26;
            this.lNoteText.Text = "Poznámka:";
            // 
            // pbRace
            // 
            this.pbRace.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(255)))), ((int)(((byte)(213)))));
            this.pbRace.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pbRace.ImageLocation = "";
            this.pbRace.Location = new System.Drawing.Point(213, 28);
            this.pbRace.Name = "pbRace";
            this.pbRace.Size = new System.Drawing.Size(94, 110);
            this.pbRace.TabIndex = 14;
            this.pbRace.TabStop = false;
            // 
            // downTimer
            // 
            this.downTimer.Interval = 500;
            this.downTimer.Tick += new System.EventHandler(this.downTimer_Tick);
            // 
            // MapTooltip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(188)))), ((int)(((byte)(0)))));
            this.ClientSize = new System.Drawing.Size(311, 158);
            this.Controls.Add(this.pbRace);
            this.Controls.Add(this.pMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MapTooltip";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MapTooltip";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MapTooltip_FormClosing);
            this.pMain.ResumeLayout(false);
            this.pMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pCaption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbRace)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// serverData is set before the controls are built; ShowTooltip and the download code read
        /// its DB and ServerName later.
        /// </summary>
        public MapTooltip(Server sd)
        {
            serverData = sd;
            InitializeComponent();
        }

        /// <summary>
        /// The labels are reused between calls, so every branch writes every label it owns;
        /// otherwise text from the previously shown tile would stay visible.
        /// </summary>
        public void ShowTooltip(MapItem mi, string cid)
        {
            mapItem = mi;
            this.cid = cid;

            // An empty username marks a tile without an owner, and the else branch resets the
            // labels to "-".
            if (mi.username != "")
            {
                lUser.Text = mi.username;

                // A population of -1 means the caption shows the UDOLIE resource text instead of a
                // village name, and the population label shows "-".
                if (mi.population == -1)
                    lVillage.Text = Properties.Resources.UDOLIE;
                else
                    lVillage.Text = mi.village;
                lPosition.Text = mi.X + ", " + mi.Y;

                lPop.Text = (mi.population == -1) ? "-" : mi.population.ToString();
                lAlly.Text = (mi.alliance == "") ? "-" : mi.alliance;
                lRace.Text = mi.race.ToString();
                // Cranny -1 is shown as "-", 0 as the NO_CRANNY2 resource text, and any other
                // value as the number itself.
                if (mi.cranny == -1)
                    lCranny.Text = "-";
                else if (mi.cranny == 0)
                    lCranny.Text = Properties.Resources.NO_CRANNY2;
                else
                    lCranny.Text = mi.cranny.ToString();
                if (mi.note == "")
                    lNote.Text = "-";
                else
                    lNote.Text = mi.note;
                lDateTime.Text = mi.datetime.ToString();
                // This overrides the plain enum text set for the tribe label above. Natars have no
                // tribe picture, while unknown tribes dispose of the picture and clear it.
                switch (mi.race)
                {
                    case RaceType.Gaul:
                        pbRace.BackgroundImage = Properties.Resources.tribe_gaul;
                        lRace.Text = Properties.Resources.GAUL;
                        break;
                    case RaceType.Teuton:
                        pbRace.BackgroundImage = Properties.Resources.tribe_german;
                        lRace.Text = Properties.Resources.GERMAN;
                        break;
                    case RaceType.Roman:
                        pbRace.BackgroundImage = Properties.Resources.tribe_roman;
                        lRace.Text = Properties.Resources.ROMAN;
                        break;
                    case RaceType.Natar:
                        pbRace.BackgroundImage = null;
                        lRace.Text = Properties.Resources.NATARS;
                        break;
                    default:
                        if (pbRace.BackgroundImage != null) pbRace.BackgroundImage.Dispose();
                        pbRace.BackgroundImage = null;
                        lRace.Text = "?";
                        break;

                }
            }
            else
            {
                lUser.Text = "-";
                lVillage.Text = "";
                lPosition.Text = mi.X + ", " + mi.Y;
                lPop.Text = "-";
                lAlly.Text = "-";
                lRace.Text = "-";
                lCranny.Text = "-";
                lNote.Text = "-";
                // The old tribe picture is disposed before it is cleared so its bitmap is freed
                // immediately.
                if (pbRace.BackgroundImage != null) pbRace.BackgroundImage.Dispose();
                pbRace.BackgroundImage = null;
            }

            // Images whose name starts with "o" show percentages. All four labels start at 0% and
            // the switch raises only the listed ones: "o3" gives wood and crop 25%, and "o12"
            // gives crop 50%. Unlisted "o" names stay at 0% for all four.
            if (mi.image.StartsWith("o"))
            {
                lWood.Text = "0%";
                lClay.Text = "0%";
                lIron.Text = "0%";
                lCrop.Text = "0%";
                switch (mi.image)
                {
                    case "o1":
                    case "o2":
                        lWood.Text = "25%";
                        break;
                    case "o3":
                        lWood.Text = "25%";
                        lCrop.Text = "25%";
                        break;
                    case "o4":
                    case "o5":
                        lClay.Text = "25%";
                        break;
                    case "o6":
                        lClay.Text = "25%";
                        lCrop.Text = "25%";
                        break;
                    case "o7":
                    case "o8":
                        lIron.Text = "25%";
                        break;
                    case "o9":
                        lIron.Text = "25%";
                        lCrop.Text = "25%";
                        break;
                    case "o10":
                    case "o11":
                        lCrop.Text = "25%";
                        break;
                    case "o12":
                        lCrop.Text = "50%";
                        break;
                }
            }
            else
            {
                // Any other tile starts with "?" in all four labels (type 0 falls into the default
                // case) until a cached or downloaded layout replaces it.
                SetResources(0);
            }

            bool download = false;
            // A cached layout type overrides the percentages and the "?" set above, because
            // SetResources rewrites all four labels.
            using(var command = serverData.DB.CreateCommand())
            {
                command.CommandText = "SELECT `map_resources` FROM `x_world_cid` WHERE map_id = ?";
                var par = command.CreateParameter();
                command.Parameters.Add(par);
                par.Value = mi.kid;
                var v = command.ExecuteScalar();
                int res = 0;
                try
                {
                    // No row gives null, which converts to 0; a DBNull or non-numeric value throws
                    // and is caught, so it also becomes 0. In every case 0 means no cached type.
                    res = Convert.ToInt32(v);
                }
                catch
                {
                    res = 0;
                }
                if (res != 0)
                { 
                    SetResources(res);
                }
                else
                {
                    // Without a cid no download URL can be built, so the labels keep "?".
                    download = (cid != "");
                }
            }

            // The window appears before the download starts, so the popup shows at once and the
            // resource labels fill in later.
            ShowWindow();
            if (download)
                DownloadResources();
        }


        /// <summary>
        /// Tries up to four positions 15 pixels from the cursor: below-right, below-left,
        /// above-right, then above-left. A position fits when its union with the monitor rectangle
        /// equals that rectangle, meaning it lies wholly inside. For example, with the cursor at
        /// (1800, 500) on a monitor 1920 wide and a width of 311, x = 1815 would end at 2126, so x
        /// becomes 1800 - 15 - 311 = 1474. If no position fits, above-left is kept.
        /// </summary>
        private void ShowWindow()
        {
            int x, y;

            x = Cursor.Position.X + 15;
            y = Cursor.Position.Y + 15;

            // aby nebola narusena
            Rectangle r = Utils.GetCurrentMonitorRectangle();

            if (Rectangle.Union(r, new System.Drawing.Rectangle(x, y, this.Width, this.Height)) != r)
                x = Cursor.Position.X - 15 - this.Width;
            if (Rectangle.Union(r, new System.Drawing.Rectangle(x, y, this.Width, this.Height)) != r)
            {
                x = Cursor.Position.X + 15;
                y = Cursor.Position.Y - 15 - this.Height;
            }
            if (Rectangle.Union(r, new System.Drawing.Rectangle(x, y, this.Width, this.Height)) != r)
            {
                x = Cursor.Position.X - 15 - this.Width;
                y = Cursor.Position.Y - 15 - this.Height;
            }

            Left = x;
            Top = y;
            // The window is shown and made topmost without activation, so keyboard focus stays
            // with the window the user is working in.
            User32.ShowWindow(Handle, User32.SW_SHOWNOACTIVATE);
            User32.SetWindowPos(Handle, User32.HWND_TOPMOST, x, y, Width, Height, User32.SWP_NOACTIVATE);
            // Repaints at once, so the new label text is visible before the method returns.
            Update();
        }

        private void downTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so each tick starts exactly one download.
            downTimer.Stop();
            DownloadResources();
        }

        private void DownloadResources()
        {
            // The URL is built from the current tile's kid and the stored cid, so these fields
            // must be set (by ShowTooltip) before this runs.
            string url = "http://" + serverData.ServerName + "/karte.php?d=" + mapItem.kid + "&c=" + cid;
            if (webClient != null)
            {
                // A cancelled request still raises DownloadDataCompleted with Cancelled set, and
                // the handler ignores it.
                if (webClient.IsBusy)
                    webClient.CancelAsync();
                webClient.Dispose();
                webClient = null;
            }
            webClient = new System.Net.WebClient();

            //Add a user agent header in case the 
            //requested URI contains a query.
            webClient.Headers.Add(System.Net.HttpRequestHeader.UserAgent,
                "Mozilla/4.0 (compatible; MSIE 7.0; Windows NT 6.0; SLCC1; " +
                ".NET CLR 2.0.50727; Media Center PC 5.0; .NET CLR 3.0.04506; " +
                ".NET CLR 1.1.4322)");
            webClient.Headers.Add(System.Net.HttpRequestHeader.Accept,
                "image/gif, image/x-xbitmap, image/jpeg, image/pjpeg, application/x-ms-application, application/vnd.ms-xpsdocument, application/xaml+xml, application/x-ms-xbap, application/vnd.ms-excel, application/vnd.ms-powerpoint, application/msword, */*");
            webClient.Headers.Add(System.Net.HttpRequestHeader.AcceptLanguage, "sk");
            webClient.Headers.Add(System.Net.HttpRequestHeader.Referer, "http://" + serverData.ServerName + "/karte.php");
            // The overload that takes one "name:value" string is used to send the stored cookies
            // for this server.
            webClient.Headers.Add("Cookie:" + Utils.GetUrlCookies(serverData.ServerName));

            //Set the proxy User Info as credentials, just in case.
            webClient.Proxy = System.Net.WebRequest.DefaultWebProxy;
            webClient.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;

            webClient.DownloadDataCompleted += new System.Net.DownloadDataCompletedEventHandler(webClient_DownloadDataCompleted);
            // The kid and cid of this request travel as user state, because the mapItem and cid
            // fields may point at another tile by the time the response arrives.
            webClient.DownloadDataAsync(new Uri(url), new DownObject(mapItem.kid, cid));
        }

        /// <summary>
        /// On a failed or cancelled request, or when no matching div is found, nothing is stored
        /// and the labels keep what they had.
        /// </summary>
        public void webClient_DownloadDataCompleted(Object sender, System.Net.DownloadDataCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null)
            {
                int kid = ((DownObject)e.UserState).kid;
                string cid = ((DownObject)e.UserState).cid;

                UTF8Encoding encoding = new UTF8Encoding();
                string html = encoding.GetString(e.Result);
                // The field layout type is the number after "f" in the first matching div, 1 to
                // 12.
                System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(html, "<div id=\"f(\\d+)\"></div>");
                if (m.Success)
                {
                    int rtype = int.Parse(m.Groups[1].Value);
                    using (var command = serverData.DB.CreateCommand())
                    {
                        // The row stores kid, the coordinates derived from kid, cid and the layout
                        // type. Replacing any existing row lets the next ShowTooltip for this kid
                        // read the type from the cache instead of downloading.
                        command.CommandText = "INSERT OR REPLACE INTO `x_world_cid` VALUES(?,?,?,?,?)";
                        var par1 = command.CreateParameter();
                        var par2 = command.CreateParameter();
                        var par3 = command.CreateParameter();
                        var par4 = command.CreateParameter();
                        var par5 = command.CreateParameter();
                        command.Parameters.Add(par1);
                        command.Parameters.Add(par2);
                        command.Parameters.Add(par3);
                        command.Parameters.Add(par4);
                        command.Parameters.Add(par5);
                        par1.Value = kid;
                        par2.Value = Utils.KIDToXY(kid).X;
                        par3.Value = Utils.KIDToXY(kid).Y;
                        par4.Value = cid;
                        par5.Value = rtype;
                        command.ExecuteNonQuery();
                    }
                    // The cache is written even for a stale response, but the labels change only
                    // if the user is still on the same tile.
                    if (kid == mapItem.kid)
                        SetResources(rtype);
                }
            }
        }

        /// <summary>
        /// Maps a field layout type from 1 to 12 to four fixed figures, written in the order wood,
        /// clay, iron, crop. For example, type 6 writes 1, 1, 1 and 15. Any other value, including
        /// 0 for no data, shows "?" in all four labels.
        /// </summary>
        private void SetResources(int res)
        {
            switch (res)
            {
                case 1:
                    lWood.Text = "3";
                    lClay.Text = "3";
                    lIron.Text = "3";
                    lCrop.Text = "9";
                    break;
                case 2:
                    lWood.Text = "3";
                    lClay.Text = "4";
                    lIron.Text = "5";
                    lCrop.Text = "6";
                    break;
                case 3:
                    lWood.Text = "4";
                    lClay.Text = "4";
                    lIron.Text = "4";
                    lCrop.Text = "6";
                    break;
                case 4:
                    lWood.Text = "4";
                    lClay.Text = "5";
                    lIron.Text = "3";
                    lCrop.Text = "6";
                    break;
                case 5:
                    lWood.Text = "5";
                    lClay.Text = "3";
                    lIron.Text = "4";
                    lCrop.Text = "6";
                    break;
                case 6:
                    lWood.Text = "1";
                    lClay.Text = "1";
                    lIron.Text = "1";
                    lCrop.Text = "15";
                    break;
                case 7:
                    lWood.Text = "4";
                    lClay.Text = "4";
                    lIron.Text = "3";
                    lCrop.Text = "7";
                    break;
                case 8:
                    lWood.Text = "3";
                    lClay.Text = "4";
                    lIron.Text = "4";
                    lCrop.Text = "7";
                    break;
                case 9:
                    lWood.Text = "4";
                    lClay.Text = "3";
                    lIron.Text = "4";
                    lCrop.Text = "7";
                    break;
                case 10:
                    lWood.Text = "3";
                    lClay.Text = "5";
                    lIron.Text = "4";
                    lCrop.Text = "6";
                    break;
                case 11:
                    lWood.Text = "4";
                    lClay.Text = "3";
                    lIron.Text = "5";
                    lCrop.Text = "6";
                    break;
                case 12:
                    lWood.Text = "5";
                    lClay.Text = "4";
                    lIron.Text = "3";
                    lCrop.Text = "6";
                    break;
                default:
                    lWood.Text = "?";
                    lClay.Text = "?";
                    lIron.Text = "?";
                    lCrop.Text = "?";
                    break;
            }
        }

        /// <summary>
        /// User state for one download, holding the kid and cid that request was made for.
        /// </summary>
        class DownObject
        {
            public int kid;
            public string cid;
            public DownObject(int kid, string cid)
            {
                this.kid = kid;
                this.cid = cid;
            }
        }

        /// <summary>
        /// Stops the timer so a pending tick cannot start a download while the form is closing.
        /// </summary>
        private void MapTooltip_FormClosing(object sender, FormClosingEventArgs e)
        {
            downTimer.Stop();
        }
    }
    #endregion
}
