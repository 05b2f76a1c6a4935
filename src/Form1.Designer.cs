namespace PCyMemInstrucciones
{
    partial class Form1
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.Windows.Forms.Label[] Registros;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox textBoxPC;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label instruccion;
        private System.Windows.Forms.Label instrucciondec1;
        private System.Windows.Forms.Label instrucciondec2;
        private System.Windows.Forms.Label shift;
        private System.Windows.Forms.Label plusPC;


        private uint destino_salto = 0;
        private int formato = 0;
        private int numopcode = 0;

        private System.Windows.Forms.GroupBox UC;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        public System.Windows.Forms.CheckBox checkBox1;
        public System.Windows.Forms.CheckBox cbDecoder;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox3;
        public System.Windows.Forms.CheckBox flagZ;
        public System.Windows.Forms.PictureBox pictureBoxOFF;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Button button2;
        public System.Windows.Forms.Button button3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labelFDC;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        public System.Windows.Forms.Button button4;

        private bool MIPS;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxPC = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.instruccion = new System.Windows.Forms.Label();
            this.instrucciondec1 = new System.Windows.Forms.Label();
            this.instrucciondec2 = new System.Windows.Forms.Label();
            this.shift = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.plusPC = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.cbDecoder = new System.Windows.Forms.CheckBox();
            this.UC = new System.Windows.Forms.GroupBox();
            this.flagZ = new System.Windows.Forms.CheckBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.pictureBoxOFF = new System.Windows.Forms.PictureBox();
            this.button3 = new System.Windows.Forms.Button();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelFDC = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.button4 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.UC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOFF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // textBoxPC
            // 
            resources.ApplyResources(this.textBoxPC, "textBoxPC");
            this.textBoxPC.Name = "textBoxPC";
            this.textBoxPC.TextChanged += new System.EventHandler(this.textBoxPC_TextChanged);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // instruccion
            // 
            resources.ApplyResources(this.instruccion, "instruccion");
            this.instruccion.Name = "instruccion";
            // 
            // instrucciondec1
            // 
            resources.ApplyResources(this.instrucciondec1, "instrucciondec1");
            this.instrucciondec1.Name = "instrucciondec1";
            // 
            // instrucciondec2
            // 
            resources.ApplyResources(this.instrucciondec2, "instrucciondec2");
            this.instrucciondec2.Name = "instrucciondec2";
            // 
            // shift
            // 
            resources.ApplyResources(this.shift, "shift");
            this.shift.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.shift.Name = "shift";
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // plusPC
            // 
            resources.ApplyResources(this.plusPC, "plusPC");
            this.plusPC.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.plusPC.Name = "plusPC";
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // cbDecoder
            // 
            resources.ApplyResources(this.cbDecoder, "cbDecoder");
            this.cbDecoder.Name = "cbDecoder";
            this.cbDecoder.UseVisualStyleBackColor = true;
            this.cbDecoder.CheckedChanged += new System.EventHandler(this.cbDecoder_CheckedChanged);
            // 
            // UC
            // 
            this.UC.BackColor = System.Drawing.SystemColors.ControlLight;
            this.UC.Controls.Add(this.flagZ);
            this.UC.Controls.Add(this.comboBox1);
            resources.ApplyResources(this.UC, "UC");
            this.UC.Name = "UC";
            this.UC.TabStop = false;
            this.UC.Paint += new System.Windows.Forms.PaintEventHandler(this.UC_Paint);
            // 
            // flagZ
            // 
            resources.ApplyResources(this.flagZ, "flagZ");
            this.flagZ.ForeColor = System.Drawing.Color.Green;
            this.flagZ.Name = "flagZ";
            this.flagZ.UseVisualStyleBackColor = true;
            this.flagZ.CheckedChanged += new System.EventHandler(this.flagZ_CheckedChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // pictureBoxOFF
            // 
            resources.ApplyResources(this.pictureBoxOFF, "pictureBoxOFF");
            this.pictureBoxOFF.Name = "pictureBoxOFF";
            this.pictureBoxOFF.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureBoxOFF, resources.GetString("pictureBoxOFF.ToolTip"));
            this.pictureBoxOFF.Click += new System.EventHandler(this.pictureBoxOFF_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.toolTip1.SetToolTip(this.button3, resources.GetString("button3.ToolTip"));
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // pictureBox5
            // 
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox2_Paint);
            // 
            // labelFDC
            // 
            resources.ApplyResources(this.labelFDC, "labelFDC");
            this.labelFDC.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labelFDC.Name = "labelFDC";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.toolTip1.SetToolTip(this.button4, resources.GetString("button4.ToolTip"));
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button4);
            this.Controls.Add(this.labelFDC);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.pictureBoxOFF);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.UC);
            this.Controls.Add(this.cbDecoder);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.plusPC);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.shift);
            this.Controls.Add(this.instrucciondec2);
            this.Controls.Add(this.instrucciondec1);
            this.Controls.Add(this.instruccion);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.textBoxPC);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "Form1";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.ResizeEnd += new System.EventHandler(this.Form1_ResizeEnd);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.UC.ResumeLayout(false);
            this.UC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOFF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
