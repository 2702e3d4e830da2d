using System.Drawing;
using System.Windows.Forms;

namespace FuncionesSDK
{
    partial class frmCancelaciones
    {
        private System.ComponentModel.IContainer components;
        private TabControl tabUtileria;
        private TabPage tabPageCancelar;
        private Label lblAdvertencia;
        private Panel pnlUUID;
        private Button btnCancelar;
        private DataGridView dgvUUID;
        private DataGridViewTextBoxColumn colUUID;
        private DataGridViewTextBoxColumn colRFC;
        private DataGridViewTextBoxColumn colSerie;
        private DataGridViewTextBoxColumn colFolio;
        private DataGridViewTextBoxColumn colTotal;
        private DataGridViewTextBoxColumn colEstado;
        private Panel pnlConcepto;
        private Label lblContrasena;
        private TextBox txtContrasenaCan;
        private Label lblConcepto;
        private ComboBox cbConcepto;
        private TabPage tabPageRelacionar;
        private Panel pnlRelaciones;
        private Button btnRelacionar;
        private DataGridView dgvRelaciones;
        private DataGridViewTextBoxColumn colUUIDR;
        private DataGridViewTextBoxColumn colSerieR;
        private DataGridViewTextBoxColumn colFolioR;
        private DataGridViewTextBoxColumn colTotalR;
        private DataGridViewTextBoxColumn colConcepto;
        private DataGridViewTextBoxColumn colSerieFE;
        private DataGridViewTextBoxColumn colFolioFE;
        private DataGridViewTextBoxColumn colTotalFE;
        private DataGridViewTextBoxColumn colIdDoctoSecudoc;
        private DataGridViewTextBoxColumn colIdDoctoFE;
        private Button btnActualizar1;
        private Button btnActualizar2;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
               
        #region Windows Form Designer generated code



        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FuncionesSDK.frmCancelaciones));
            this.tabUtileria = new System.Windows.Forms.TabControl();
            this.tabPageCancelar = new System.Windows.Forms.TabPage();
            this.lblAdvertencia = new System.Windows.Forms.Label();
            this.pnlUUID = new System.Windows.Forms.Panel();
            this.btnCancelar = new System.Windows.Forms.Button();
            this.dgvUUID = new System.Windows.Forms.DataGridView();
            this.colUUID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRFC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerie = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFolio = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEstado = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlConcepto = new System.Windows.Forms.Panel();
            this.lblContrasena = new System.Windows.Forms.Label();
            this.txtContrasenaCan = new System.Windows.Forms.TextBox();
            this.lblConcepto = new System.Windows.Forms.Label();
            this.cbConcepto = new System.Windows.Forms.ComboBox();
            this.tabPageRelacionar = new System.Windows.Forms.TabPage();
            this.pnlRelaciones = new System.Windows.Forms.Panel();
            this.dgvRelaciones = new System.Windows.Forms.DataGridView();
            this.colUUIDR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerieR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFolioR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colConcepto = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSerieFE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFolioFE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTotalFE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIdDoctoSecudoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIdDoctoFE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRelacionar = new System.Windows.Forms.Button();
            this.btnActualizar1 = new System.Windows.Forms.Button();
            this.btnActualizar2 = new System.Windows.Forms.Button();
            this.tabUtileria.SuspendLayout();
            this.tabPageCancelar.SuspendLayout();
            this.pnlUUID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUUID)).BeginInit();
            this.pnlConcepto.SuspendLayout();
            this.tabPageRelacionar.SuspendLayout();
            this.pnlRelaciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRelaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // tabUtileria
            // 
            this.tabUtileria.Controls.Add(this.tabPageCancelar);
            this.tabUtileria.Controls.Add(this.tabPageRelacionar);
            this.tabUtileria.Location = new System.Drawing.Point(2, 12);
            this.tabUtileria.Name = "tabUtileria";
            this.tabUtileria.SelectedIndex = 0;
            this.tabUtileria.Size = new System.Drawing.Size(942, 530);
            this.tabUtileria.TabIndex = 81;
            this.tabUtileria.Tag = "";
            // 
            // tabPageCancelar
            // 
            this.tabPageCancelar.Controls.Add(this.lblAdvertencia);
            this.tabPageCancelar.Controls.Add(this.pnlUUID);
            this.tabPageCancelar.Controls.Add(this.pnlConcepto);
            this.tabPageCancelar.Location = new System.Drawing.Point(4, 22);
            this.tabPageCancelar.Name = "tabPageCancelar";
            this.tabPageCancelar.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCancelar.Size = new System.Drawing.Size(934, 504);
            this.tabPageCancelar.TabIndex = 0;
            this.tabPageCancelar.Text = "Cancelar";
            this.tabPageCancelar.UseVisualStyleBackColor = true;
            // 
            // lblAdvertencia
            // 
            this.lblAdvertencia.AutoSize = true;
            this.lblAdvertencia.Location = new System.Drawing.Point(3, 488);
            this.lblAdvertencia.Name = "lblAdvertencia";
            this.lblAdvertencia.Size = new System.Drawing.Size(619, 13);
            this.lblAdvertencia.TabIndex = 83;
            this.lblAdvertencia.Text = "Los documentos seleccionados serán cancelados con motivo de cancelación \"02 - Comp" +
    "robante emitido con errores sin relación\"";
            // 
            // pnlUUID
            // 
            this.pnlUUID.Controls.Add(this.btnActualizar1);
            this.pnlUUID.Controls.Add(this.btnCancelar);
            this.pnlUUID.Controls.Add(this.dgvUUID);
            this.pnlUUID.Location = new System.Drawing.Point(3, 74);
            this.pnlUUID.Name = "pnlUUID";
            this.pnlUUID.Size = new System.Drawing.Size(933, 411);
            this.pnlUUID.TabIndex = 82;
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(272, 385);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new System.Drawing.Size(156, 23);
            this.btnCancelar.TabIndex = 1;
            this.btnCancelar.Text = "Cancelar Seleccionados";
            this.btnCancelar.UseVisualStyleBackColor = true;
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // dgvUUID
            // 
            this.dgvUUID.AllowUserToAddRows = false;
            this.dgvUUID.AllowUserToDeleteRows = false;
            this.dgvUUID.AllowUserToResizeColumns = false;
            this.dgvUUID.AllowUserToResizeRows = false;
            this.dgvUUID.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUUID.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUUID,
            this.colRFC,
            this.colSerie,
            this.colFolio,
            this.colTotal,
            this.colEstado});
            this.dgvUUID.Location = new System.Drawing.Point(6, 3);
            this.dgvUUID.Name = "dgvUUID";
            this.dgvUUID.ReadOnly = true;
            this.dgvUUID.RowHeadersVisible = false;
            this.dgvUUID.RowTemplate.ReadOnly = true;
            this.dgvUUID.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvUUID.Size = new System.Drawing.Size(918, 376);
            this.dgvUUID.TabIndex = 0;
            // 
            // colUUID
            // 
            this.colUUID.Frozen = true;
            this.colUUID.HeaderText = "UUID";
            this.colUUID.Name = "colUUID";
            this.colUUID.ReadOnly = true;
            this.colUUID.Width = 250;
            // 
            // colRFC
            // 
            this.colRFC.Frozen = true;
            this.colRFC.HeaderText = "RFC Receptor";
            this.colRFC.Name = "colRFC";
            this.colRFC.ReadOnly = true;
            this.colRFC.Width = 150;
            // 
            // colSerie
            // 
            this.colSerie.Frozen = true;
            this.colSerie.HeaderText = "Serie";
            this.colSerie.Name = "colSerie";
            this.colSerie.ReadOnly = true;
            // 
            // colFolio
            // 
            this.colFolio.Frozen = true;
            this.colFolio.HeaderText = "Folio";
            this.colFolio.Name = "colFolio";
            this.colFolio.ReadOnly = true;
            // 
            // colTotal
            // 
            this.colTotal.Frozen = true;
            this.colTotal.HeaderText = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.ReadOnly = true;
            // 
            // colEstado
            // 
            this.colEstado.HeaderText = "Estado";
            this.colEstado.Name = "colEstado";
            this.colEstado.ReadOnly = true;
            this.colEstado.Width = 170;
            // 
            // pnlConcepto
            // 
            this.pnlConcepto.Controls.Add(this.lblContrasena);
            this.pnlConcepto.Controls.Add(this.txtContrasenaCan);
            this.pnlConcepto.Controls.Add(this.lblConcepto);
            this.pnlConcepto.Controls.Add(this.cbConcepto);
            this.pnlConcepto.Location = new System.Drawing.Point(3, 5);
            this.pnlConcepto.Margin = new System.Windows.Forms.Padding(2);
            this.pnlConcepto.Name = "pnlConcepto";
            this.pnlConcepto.Size = new System.Drawing.Size(933, 60);
            this.pnlConcepto.TabIndex = 81;
            // 
            // lblContrasena
            // 
            this.lblContrasena.AutoSize = true;
            this.lblContrasena.Location = new System.Drawing.Point(227, 10);
            this.lblContrasena.Name = "lblContrasena";
            this.lblContrasena.Size = new System.Drawing.Size(106, 13);
            this.lblContrasena.TabIndex = 104;
            this.lblContrasena.Text = "Contraseña del CSD:";
            // 
            // txtContrasenaCan
            // 
            this.txtContrasenaCan.Location = new System.Drawing.Point(230, 27);
            this.txtContrasenaCan.Name = "txtContrasenaCan";
            this.txtContrasenaCan.PasswordChar = '*';
            this.txtContrasenaCan.Size = new System.Drawing.Size(160, 20);
            this.txtContrasenaCan.TabIndex = 103;
            // 
            // lblConcepto
            // 
            this.lblConcepto.AutoSize = true;
            this.lblConcepto.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConcepto.Location = new System.Drawing.Point(3, 10);
            this.lblConcepto.Name = "lblConcepto";
            this.lblConcepto.Size = new System.Drawing.Size(56, 13);
            this.lblConcepto.TabIndex = 101;
            this.lblConcepto.Text = "Concepto:";
            // 
            // cbConcepto
            // 
            this.cbConcepto.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbConcepto.FormattingEnabled = true;
            this.cbConcepto.Location = new System.Drawing.Point(3, 26);
            this.cbConcepto.Name = "cbConcepto";
            this.cbConcepto.Size = new System.Drawing.Size(221, 21);
            this.cbConcepto.TabIndex = 102;
            // 
            // tabPageRelacionar
            // 
            this.tabPageRelacionar.Controls.Add(this.pnlRelaciones);
            this.tabPageRelacionar.Location = new System.Drawing.Point(4, 22);
            this.tabPageRelacionar.Name = "tabPageRelacionar";
            this.tabPageRelacionar.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRelacionar.Size = new System.Drawing.Size(934, 504);
            this.tabPageRelacionar.TabIndex = 1;
            this.tabPageRelacionar.Text = "Relacionar";
            this.tabPageRelacionar.UseVisualStyleBackColor = true;
            // 
            // pnlRelaciones
            // 
            this.pnlRelaciones.Controls.Add(this.btnActualizar2);
            this.pnlRelaciones.Controls.Add(this.dgvRelaciones);
            this.pnlRelaciones.Controls.Add(this.btnRelacionar);
            this.pnlRelaciones.Location = new System.Drawing.Point(9, 8);
            this.pnlRelaciones.Name = "pnlRelaciones";
            this.pnlRelaciones.Size = new System.Drawing.Size(917, 490);
            this.pnlRelaciones.TabIndex = 0;
            // 
            // dgvRelaciones
            // 
            this.dgvRelaciones.AllowUserToAddRows = false;
            this.dgvRelaciones.AllowUserToDeleteRows = false;
            this.dgvRelaciones.AllowUserToResizeColumns = false;
            this.dgvRelaciones.AllowUserToResizeRows = false;
            this.dgvRelaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRelaciones.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colUUIDR,
            this.colSerieR,
            this.colFolioR,
            this.colTotalR,
            this.colConcepto,
            this.colSerieFE,
            this.colFolioFE,
            this.colTotalFE,
            this.colIdDoctoSecudoc,
            this.colIdDoctoFE});
            this.dgvRelaciones.Location = new System.Drawing.Point(0, 0);
            this.dgvRelaciones.Name = "dgvRelaciones";
            this.dgvRelaciones.ReadOnly = true;
            this.dgvRelaciones.RowHeadersVisible = false;
            this.dgvRelaciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRelaciones.Size = new System.Drawing.Size(917, 444);
            this.dgvRelaciones.TabIndex = 0;
            // 
            // colUUIDR
            // 
            this.colUUIDR.HeaderText = "UUID";
            this.colUUIDR.Name = "colUUIDR";
            this.colUUIDR.ReadOnly = true;
            this.colUUIDR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colUUIDR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colUUIDR.Width = 250;
            // 
            // colSerieR
            // 
            this.colSerieR.HeaderText = "Serie";
            this.colSerieR.Name = "colSerieR";
            this.colSerieR.ReadOnly = true;
            this.colSerieR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSerieR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSerieR.Width = 55;
            // 
            // colFolioR
            // 
            this.colFolioR.HeaderText = "Folio";
            this.colFolioR.Name = "colFolioR";
            this.colFolioR.ReadOnly = true;
            this.colFolioR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFolioR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFolioR.Width = 80;
            // 
            // colTotalR
            // 
            this.colTotalR.HeaderText = "Total";
            this.colTotalR.Name = "colTotalR";
            this.colTotalR.ReadOnly = true;
            this.colTotalR.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colTotalR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colConcepto
            // 
            this.colConcepto.HeaderText = "Concepto FE";
            this.colConcepto.Name = "colConcepto";
            this.colConcepto.ReadOnly = true;
            this.colConcepto.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colConcepto.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colConcepto.Width = 200;
            // 
            // colSerieFE
            // 
            this.colSerieFE.HeaderText = "SerieFE";
            this.colSerieFE.Name = "colSerieFE";
            this.colSerieFE.ReadOnly = true;
            this.colSerieFE.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colSerieFE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSerieFE.Width = 50;
            // 
            // colFolioFE
            // 
            this.colFolioFE.HeaderText = "Folio FE";
            this.colFolioFE.Name = "colFolioFE";
            this.colFolioFE.ReadOnly = true;
            this.colFolioFE.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colFolioFE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFolioFE.Width = 80;
            // 
            // colTotalFE
            // 
            this.colTotalFE.HeaderText = "Total FE";
            this.colTotalFE.Name = "colTotalFE";
            this.colTotalFE.ReadOnly = true;
            this.colTotalFE.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colTotalFE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTotalFE.Width = 90;
            // 
            // colIdDoctoSecudoc
            // 
            this.colIdDoctoSecudoc.HeaderText = "IdDoctoSecudoc";
            this.colIdDoctoSecudoc.Name = "colIdDoctoSecudoc";
            this.colIdDoctoSecudoc.ReadOnly = true;
            this.colIdDoctoSecudoc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colIdDoctoSecudoc.Visible = false;
            // 
            // colIdDoctoFE
            // 
            this.colIdDoctoFE.HeaderText = "IdDoctoFE";
            this.colIdDoctoFE.Name = "colIdDoctoFE";
            this.colIdDoctoFE.ReadOnly = true;
            this.colIdDoctoFE.Visible = false;
            // 
            // btnRelacionar
            // 
            this.btnRelacionar.Location = new System.Drawing.Point(304, 450);
            this.btnRelacionar.Name = "btnRelacionar";
            this.btnRelacionar.Size = new System.Drawing.Size(156, 23);
            this.btnRelacionar.TabIndex = 2;
            this.btnRelacionar.Text = "Relacionar Seleccionados";
            this.btnRelacionar.UseVisualStyleBackColor = true;
            this.btnRelacionar.Click += new System.EventHandler(this.btnRelacionar_Click);
            // 
            // btnActualizar1
            // 
            this.btnActualizar1.Location = new System.Drawing.Point(434, 385);
            this.btnActualizar1.Name = "btnActualizar1";
            this.btnActualizar1.Size = new System.Drawing.Size(75, 23);
            this.btnActualizar1.TabIndex = 2;
            this.btnActualizar1.Text = "Actualizar";
            this.btnActualizar1.UseVisualStyleBackColor = true;
            this.btnActualizar1.Click += new System.EventHandler(this.btnActualizar1_Click);
            // 
            // btnActualizar2
            // 
            this.btnActualizar2.Location = new System.Drawing.Point(466, 450);
            this.btnActualizar2.Name = "btnActualizar2";
            this.btnActualizar2.Size = new System.Drawing.Size(75, 23);
            this.btnActualizar2.TabIndex = 3;
            this.btnActualizar2.Text = "Actualizar";
            this.btnActualizar2.UseVisualStyleBackColor = true;
            this.btnActualizar2.Click += new System.EventHandler(this.btnActualizar1_Click);
            // 
            // frmCancelaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(944, 554);
            this.Controls.Add(this.tabUtileria);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCancelaciones";
            this.Text = "Cancelación de UUIDs";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FCerrarAplicacion);
            this.Load += new System.EventHandler(this.FOnLoad);
            this.tabUtileria.ResumeLayout(false);
            this.tabPageCancelar.ResumeLayout(false);
            this.tabPageCancelar.PerformLayout();
            this.pnlUUID.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUUID)).EndInit();
            this.pnlConcepto.ResumeLayout(false);
            this.pnlConcepto.PerformLayout();
            this.tabPageRelacionar.ResumeLayout(false);
            this.pnlRelaciones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRelaciones)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
