namespace UnitSystems
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using System.ComponentModel;
    
    partial class uc_UnitSystems
    {
        private static string hint_Save = "Save";
        private static string hint_ShowDomainDependencies = "Show domain dependencies";

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uc_UnitSystems));
            this.imageList_32 = new System.Windows.Forms.ImageList(this.components);
            this.tlp_UnitSystems = new System.Windows.Forms.TableLayoutPanel();
            this.pnl_Buttons_Bottom = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.b_Cancel = new System.Windows.Forms.Button();
            this.b_Ok = new System.Windows.Forms.Button();
            this.pnl_ClientArea = new System.Windows.Forms.Panel();
            this.pnl_Buttons_Top = new DevExpress.XtraEditors.PanelControl();
            this.tlp_Buttons = new System.Windows.Forms.TableLayoutPanel();
            this.b_Save = new System.Windows.Forms.Button();
            this.b_Undo = new System.Windows.Forms.Button();
            this.b_Navigator = new System.Windows.Forms.Button();
            this.b_DomainDependencies = new System.Windows.Forms.Button();
            this.tlp_UnitSystems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Buttons_Bottom)).BeginInit();
            this.pnl_Buttons_Bottom.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Buttons_Top)).BeginInit();
            this.pnl_Buttons_Top.SuspendLayout();
            this.tlp_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList_32
            // 
            this.imageList_32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_32.ImageStream")));
            this.imageList_32.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_32.Images.SetKeyName(0, "Undo 32-1.ico");
            this.imageList_32.Images.SetKeyName(1, "Domain dependencies (checked).ico");
            this.imageList_32.Images.SetKeyName(2, "Domain dependencies (unchecked).ico");
            this.imageList_32.Images.SetKeyName(3, "Nav hide.ico");
            this.imageList_32.Images.SetKeyName(4, "Nav show.ico");
            this.imageList_32.Images.SetKeyName(5, "Save 32.ico");
            // 
            // tlp_UnitSystems
            // 
            this.tlp_UnitSystems.ColumnCount = 1;
            this.tlp_UnitSystems.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_UnitSystems.Controls.Add(this.pnl_Buttons_Bottom, 0, 2);
            this.tlp_UnitSystems.Controls.Add(this.pnl_ClientArea, 0, 1);
            this.tlp_UnitSystems.Controls.Add(this.pnl_Buttons_Top, 0, 0);
            this.tlp_UnitSystems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_UnitSystems.Location = new System.Drawing.Point(0, 0);
            this.tlp_UnitSystems.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_UnitSystems.Name = "tlp_UnitSystems";
            this.tlp_UnitSystems.RowCount = 3;
            this.tlp_UnitSystems.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_UnitSystems.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_UnitSystems.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_UnitSystems.Size = new System.Drawing.Size(500, 250);
            this.tlp_UnitSystems.TabIndex = 3;
            // 
            // pnl_Buttons_Bottom
            // 
            this.pnl_Buttons_Bottom.AutoSize = true;
            this.pnl_Buttons_Bottom.Controls.Add(this.tableLayoutPanel1);
            this.pnl_Buttons_Bottom.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Buttons_Bottom.Location = new System.Drawing.Point(0, 213);
            this.pnl_Buttons_Bottom.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.pnl_Buttons_Bottom.Name = "pnl_Buttons_Bottom";
            this.pnl_Buttons_Bottom.Padding = new System.Windows.Forms.Padding(5);
            this.pnl_Buttons_Bottom.Size = new System.Drawing.Size(500, 37);
            this.pnl_Buttons_Bottom.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.b_Cancel, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.b_Ok, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(7, 7);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(486, 23);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // b_Cancel
            // 
            this.b_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.b_Cancel.Location = new System.Drawing.Point(411, 0);
            this.b_Cancel.Margin = new System.Windows.Forms.Padding(0);
            this.b_Cancel.Name = "b_Cancel";
            this.b_Cancel.Padding = new System.Windows.Forms.Padding(1);
            this.b_Cancel.Size = new System.Drawing.Size(75, 23);
            this.b_Cancel.TabIndex = 16;
            this.b_Cancel.Text = "Cancel";
            this.b_Cancel.UseVisualStyleBackColor = true;
            this.b_Cancel.Click += new System.EventHandler(this.b_Cancel_Click);
            // 
            // b_Ok
            // 
            this.b_Ok.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.b_Ok.Location = new System.Drawing.Point(331, 0);
            this.b_Ok.Margin = new System.Windows.Forms.Padding(0);
            this.b_Ok.Name = "b_Ok";
            this.b_Ok.Padding = new System.Windows.Forms.Padding(1);
            this.b_Ok.Size = new System.Drawing.Size(75, 23);
            this.b_Ok.TabIndex = 16;
            this.b_Ok.Text = "OK";
            this.b_Ok.UseVisualStyleBackColor = true;
            this.b_Ok.Click += new System.EventHandler(this.b_Ok_Click);
            // 
            // pnl_ClientArea
            // 
            this.pnl_ClientArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnl_ClientArea.Location = new System.Drawing.Point(0, 59);
            this.pnl_ClientArea.Margin = new System.Windows.Forms.Padding(0);
            this.pnl_ClientArea.Name = "pnl_ClientArea";
            this.pnl_ClientArea.Size = new System.Drawing.Size(500, 149);
            this.pnl_ClientArea.TabIndex = 8;
            // 
            // pnl_Buttons_Top
            // 
            this.pnl_Buttons_Top.AutoSize = true;
            this.pnl_Buttons_Top.Controls.Add(this.tlp_Buttons);
            this.pnl_Buttons_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnl_Buttons_Top.Location = new System.Drawing.Point(0, 0);
            this.pnl_Buttons_Top.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.pnl_Buttons_Top.Name = "pnl_Buttons_Top";
            this.pnl_Buttons_Top.Padding = new System.Windows.Forms.Padding(5);
            this.pnl_Buttons_Top.Size = new System.Drawing.Size(500, 54);
            this.pnl_Buttons_Top.TabIndex = 0;
            this.pnl_Buttons_Top.MouseEnter += new System.EventHandler(this.pnl_Buttons_Top_MouseEnter);
            // 
            // tlp_Buttons
            // 
            this.tlp_Buttons.AutoSize = true;
            this.tlp_Buttons.ColumnCount = 5;
            this.tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_Buttons.Controls.Add(this.b_Save, 0, 0);
            this.tlp_Buttons.Controls.Add(this.b_Undo, 1, 0);
            this.tlp_Buttons.Controls.Add(this.b_Navigator, 4, 0);
            this.tlp_Buttons.Controls.Add(this.b_DomainDependencies, 3, 0);
            this.tlp_Buttons.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlp_Buttons.Location = new System.Drawing.Point(7, 7);
            this.tlp_Buttons.Margin = new System.Windows.Forms.Padding(0);
            this.tlp_Buttons.Name = "tlp_Buttons";
            this.tlp_Buttons.RowCount = 1;
            this.tlp_Buttons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlp_Buttons.Size = new System.Drawing.Size(486, 40);
            this.tlp_Buttons.TabIndex = 1;
            // 
            // b_Save
            // 
            this.b_Save.AutoSize = true;
            this.b_Save.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.b_Save.ImageIndex = 5;
            this.b_Save.ImageList = this.imageList_32;
            this.b_Save.Location = new System.Drawing.Point(0, 0);
            this.b_Save.Margin = new System.Windows.Forms.Padding(0);
            this.b_Save.Name = "b_Save";
            this.b_Save.Padding = new System.Windows.Forms.Padding(1);
            this.b_Save.Size = new System.Drawing.Size(40, 40);
            this.b_Save.TabIndex = 16;
            this.b_Save.UseVisualStyleBackColor = true;
            this.b_Save.Click += new System.EventHandler(this.b_Save_Click);
            // 
            // b_Undo
            // 
            this.b_Undo.AutoSize = true;
            this.b_Undo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.b_Undo.ImageIndex = 0;
            this.b_Undo.ImageList = this.imageList_32;
            this.b_Undo.Location = new System.Drawing.Point(45, 0);
            this.b_Undo.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.b_Undo.Name = "b_Undo";
            this.b_Undo.Padding = new System.Windows.Forms.Padding(1);
            this.b_Undo.Size = new System.Drawing.Size(40, 40);
            this.b_Undo.TabIndex = 15;
            this.b_Undo.UseVisualStyleBackColor = true;
            this.b_Undo.Click += new System.EventHandler(this.b_Undo_Click);
            // 
            // b_Navigator
            // 
            this.b_Navigator.AutoSize = true;
            this.b_Navigator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.b_Navigator.ImageIndex = 3;
            this.b_Navigator.ImageList = this.imageList_32;
            this.b_Navigator.Location = new System.Drawing.Point(446, 0);
            this.b_Navigator.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.b_Navigator.Name = "b_Navigator";
            this.b_Navigator.Padding = new System.Windows.Forms.Padding(1);
            this.b_Navigator.Size = new System.Drawing.Size(40, 40);
            this.b_Navigator.TabIndex = 16;
            this.b_Navigator.UseVisualStyleBackColor = true;
            this.b_Navigator.Click += new System.EventHandler(this.b_Navigator_Click);
            // 
            // b_DomainDependencies
            // 
            this.b_DomainDependencies.AutoSize = true;
            this.b_DomainDependencies.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.b_DomainDependencies.ImageIndex = 1;
            this.b_DomainDependencies.ImageList = this.imageList_32;
            this.b_DomainDependencies.Location = new System.Drawing.Point(401, 0);
            this.b_DomainDependencies.Margin = new System.Windows.Forms.Padding(0);
            this.b_DomainDependencies.Name = "b_DomainDependencies";
            this.b_DomainDependencies.Padding = new System.Windows.Forms.Padding(1);
            this.b_DomainDependencies.Size = new System.Drawing.Size(40, 40);
            this.b_DomainDependencies.TabIndex = 17;
            this.b_DomainDependencies.UseVisualStyleBackColor = true;
            this.b_DomainDependencies.Click += new System.EventHandler(this.b_DomainDependencies_Click);
            // 
            // uc_UnitSystems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlp_UnitSystems);
            this.DoubleBuffered = true;
            this.Name = "uc_UnitSystems";
            this.Size = new System.Drawing.Size(500, 250);
            this.tlp_UnitSystems.ResumeLayout(false);
            this.tlp_UnitSystems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Buttons_Bottom)).EndInit();
            this.pnl_Buttons_Bottom.ResumeLayout(false);
            this.pnl_Buttons_Bottom.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnl_Buttons_Top)).EndInit();
            this.pnl_Buttons_Top.ResumeLayout(false);
            this.pnl_Buttons_Top.PerformLayout();
            this.tlp_Buttons.ResumeLayout(false);
            this.tlp_Buttons.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ImageList imageList_32;
        private System.Windows.Forms.TableLayoutPanel tlp_UnitSystems;
        private DevExpress.XtraEditors.PanelControl pnl_Buttons_Bottom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button b_Cancel;
        private System.Windows.Forms.Button b_Ok;
        private System.Windows.Forms.Panel pnl_ClientArea;
        private DevExpress.XtraEditors.PanelControl pnl_Buttons_Top;
        private System.Windows.Forms.TableLayoutPanel tlp_Buttons;
        private System.Windows.Forms.Button b_DomainDependencies;
        private System.Windows.Forms.Button b_Undo;
        private System.Windows.Forms.Button b_Navigator;
        private System.Windows.Forms.Button b_Save;
    }
}
