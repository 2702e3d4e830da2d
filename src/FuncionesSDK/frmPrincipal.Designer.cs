namespace FuncionesSDK
{
    partial class frmPrincipal
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelInicio;
        private System.Windows.Forms.Button btnIniciarSDK;
        private System.Windows.Forms.TextBox txtRutaSDK;
        private System.Windows.Forms.ComboBox cboEmpresas;
        private System.Windows.Forms.Label lblEmpresa;
        private System.Windows.Forms.Label lblSistema;
        private System.Windows.Forms.Button btnIngresar;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrincipal));
			this.panelInicio = new System.Windows.Forms.Panel();
			this.btnIngresar = new System.Windows.Forms.Button();
			this.txtRutaSDK = new System.Windows.Forms.TextBox();
			this.cboEmpresas = new System.Windows.Forms.ComboBox();
			this.lblEmpresa = new System.Windows.Forms.Label();
			this.lblSistema = new System.Windows.Forms.Label();
			this.btnIniciarSDK = new System.Windows.Forms.Button();
			this.panelInicio.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelInicio
			// 
			this.panelInicio.Controls.Add(this.btnIngresar);
			this.panelInicio.Controls.Add(this.txtRutaSDK);
			this.panelInicio.Controls.Add(this.cboEmpresas);
			this.panelInicio.Controls.Add(this.lblEmpresa);
			this.panelInicio.Controls.Add(this.lblSistema);
			this.panelInicio.Controls.Add(this.btnIniciarSDK);
			this.panelInicio.Location = new System.Drawing.Point(9, 27);
			this.panelInicio.Margin = new System.Windows.Forms.Padding(2);
			this.panelInicio.Name = "panelInicio";
			this.panelInicio.Size = new System.Drawing.Size(382, 260);
			this.panelInicio.TabIndex = 19;
			this.panelInicio.Visible = false;
			// 
			// btnIngresar
			// 
			this.btnIngresar.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnIngresar.ForeColor = System.Drawing.Color.Black;
			this.btnIngresar.Location = new System.Drawing.Point(150, 208);
			this.btnIngresar.Margin = new System.Windows.Forms.Padding(2);
			this.btnIngresar.Name = "btnIngresar";
			this.btnIngresar.Size = new System.Drawing.Size(92, 28);
			this.btnIngresar.TabIndex = 25;
			this.btnIngresar.Text = "Ingresar";
			this.btnIngresar.UseVisualStyleBackColor = true;
			this.btnIngresar.Click += new System.EventHandler(this.btnIngresar_Click_1);
			// 
			// txtRutaSDK
			// 
			this.txtRutaSDK.AccessibleDescription = "fdf";
			this.txtRutaSDK.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtRutaSDK.Location = new System.Drawing.Point(17, 51);
			this.txtRutaSDK.Name = "txtRutaSDK";
			this.txtRutaSDK.Size = new System.Drawing.Size(353, 24);
			this.txtRutaSDK.TabIndex = 22;
			// 
			// cboEmpresas
			// 
			this.cboEmpresas.Enabled = false;
			this.cboEmpresas.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboEmpresas.FormattingEnabled = true;
			this.cboEmpresas.Location = new System.Drawing.Point(16, 165);
			this.cboEmpresas.Name = "cboEmpresas";
			this.cboEmpresas.Size = new System.Drawing.Size(353, 25);
			this.cboEmpresas.TabIndex = 21;
			// 
			// lblEmpresa
			// 
			this.lblEmpresa.AutoSize = true;
			this.lblEmpresa.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEmpresa.ForeColor = System.Drawing.Color.Black;
			this.lblEmpresa.Location = new System.Drawing.Point(14, 142);
			this.lblEmpresa.Name = "lblEmpresa";
			this.lblEmpresa.Size = new System.Drawing.Size(72, 18);
			this.lblEmpresa.TabIndex = 19;
			this.lblEmpresa.Text = "Empresa:";
			// 
			// lblSistema
			// 
			this.lblSistema.AutoSize = true;
			this.lblSistema.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSistema.ForeColor = System.Drawing.Color.Black;
			this.lblSistema.Location = new System.Drawing.Point(14, 32);
			this.lblSistema.Name = "lblSistema";
			this.lblSistema.Size = new System.Drawing.Size(78, 18);
			this.lblSistema.TabIndex = 18;
			this.lblSistema.Text = "Ruta SDK:";
			// 
			// btnIniciarSDK
			// 
			this.btnIniciarSDK.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnIniciarSDK.ForeColor = System.Drawing.Color.Black;
			this.btnIniciarSDK.Location = new System.Drawing.Point(139, 89);
			this.btnIniciarSDK.Name = "btnIniciarSDK";
			this.btnIniciarSDK.Size = new System.Drawing.Size(111, 30);
			this.btnIniciarSDK.TabIndex = 24;
			this.btnIniciarSDK.Text = "Iniciar SDK";
			this.btnIniciarSDK.UseVisualStyleBackColor = true;
			this.btnIniciarSDK.Click += new System.EventHandler(this.btnIniciarSDK_Click);
			// 
			// frmPrincipal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(419, 315);
			this.Controls.Add(this.panelInicio);
			this.ForeColor = System.Drawing.Color.Black;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPrincipal";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Conexión";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPrincipal_FormClosed);
			this.panelInicio.ResumeLayout(false);
			this.panelInicio.PerformLayout();
			this.ResumeLayout(false);

		}

        #endregion
	}
}
