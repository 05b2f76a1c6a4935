/*
 * Simulates the fetch and decode of a 32-word instruction memory. Registros holds the labels, and
 * PCVal picks the slot shown. Refresco reads the word at PCVal/4 and renders it in binary, as
 * fields and as a mnemonic. The decode also fills the shared fields (numopcode, formato,
 * destino_salto, RF1, INM10 and others), which refreshDecode, the tooltips and the bus painting
 * then read, so getFormato3 must run before any of them. The buttons step PC by 4, jump to
 * destino_salto, reset PC or regenerate memory, and F2 loads words from a file. Every PC change
 * ends in Refresco, and the ignorar flag stops textBoxPC_TextChanged from reparsing text the code
 * set itself.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
namespace PCyMemInstrucciones
{
    public partial class Form1 : Form
    {
        // Variables globales
        private string[] Instrucciones = new string[]{ "ALU", "ADDI","LW","SW", "ORI","LUI","BEQ","J" };
        /// <summary>
        /// Parallel to Instrucciones and Opcodes below: Instrucciones[k] has opcode Opcodes[k], and
        /// Funciones[k] has function code Subcodes[k]. That index k is what numopcode, FUNCIDX and
        /// comboBox1.SelectedIndex hold, so the order of these four arrays must not change
        /// independently.
        /// </summary>
        private string[] Funciones = new string[] { "ADD", "SUB", "AND", "OR", "SLT","SRL","SLL", "SRA" };

        /// <summary>
        /// Index 0 (ALU) is also the fallback when an opcode is not in this table, so unknown words
        /// decode as R-format.
        /// </summary>
        private int[] Opcodes = new int[] { 0, 8, 35, 43, 13, 15, 4, 2 };
        private int[] Subcodes = new int[] { 32, 34, 36, 37, 42,2,0, 3 };
        /// <summary>
        /// Branch target per memory slot, in bytes, written by buildRandomInstr. getFormato3
        /// computes the same target from the BEQ immediate.
        /// </summary>
        private int[] BTB = new int[32];
        /// <summary>
        /// Each Next(31) call below returns 0..30, so random register numbers and slot targets
        /// never reach 31.
        /// </summary>
        private Random rnd = new Random(DateTime.Now.Millisecond);

        /// <summary>
        /// Layout of the memory column: left edge, width, top and height of one row. midesigner
        /// places the labels with them, and Form1_Paint fills and joins the column with them.
        /// </summary>
        private int mainL = 250;
        private int mainW = 200;
        private int mainT = 20;
        private int mainH = 20;
        public bool tocarefrescar = true; // puesto a false cuando quite el change del PC
        /// <summary>
        /// Byte address of the current instruction, kept as a multiple of 4 in 0..124, so PCVal/4
        /// is always a valid index into Registros.
        /// </summary>
        public uint PCVal;

        private unidadControl uc = new unidadControl();

        Pen naranja = new Pen(Color.Orange, 5f);
        Pen azul = new Pen(Color.Blue, 5f);
        Pen magenta = new Pen(Color.Magenta, 5f);
        Pen verde = new Pen(Color.Green, 5f);
        Pen azul1 = new Pen(Color.Blue, 5f);
        Pen magenta1 = new Pen(Color.Magenta, 5f);
        /// <summary>
        /// The pens ending in t use low alpha (20 or 30), so buses inactive for the current format
        /// are drawn faint rather than hidden.
        /// </summary>
        Pen verdet = new Pen(Color.FromArgb(20, 0, 255, 0), 5f);
        Pen azult = new Pen(Color.FromArgb(20, 0, 128, 255), 5f);
        Pen magentat = new Pen(Color.FromArgb(30,255, 0, 255), 5f);
        Pen negro = new Pen(Color.Black, 5f);
        Pen rojo = new Pen(Color.Red, 5f);
        Pen gold = new Pen(Color.DarkGoldenrod,5f);

        SolidBrush regsColor = new SolidBrush(Color.DarkCyan);
        bool soyesp;

        public bool ignorar = false; // para no refrescar, si se actualiza desde otra ventana


        public Form1()
        {

            // Records whether the current UI culture is Spanish.
            this.soyesp = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "es";
            // InitializeComponent must come first: midesigner reads textBoxPC.Font and fills
            // comboBox1, and Refresco needs the Registros array that midesigner builds.
            InitializeComponent();
            midesigner();
            // Lets Form1_KeyDown see F1, F2, F7 and F10 even when a child control has focus.
            KeyPreview = true;
            Refresco();
        }

        /// <summary>
        /// Método que genera la parte del tooltip con las señales de control
        /// </summary>

        private void tooltipUC()
        {
            // The index follows Instrucciones order, so it must be 0..7; SelectedIndex -1 would
            // make Instrucciones[i] throw.
            int i = comboBox1.SelectedIndex;
            string mn = "";
            string br = Environment.NewLine;

            mn += "La instrucción seleccionada es " + Instrucciones[i] + br;
            // Indexes 0..5 are the non-control-flow instructions, which always take the sequential
            // PC+4 path.
            if (i<6)
                {
                mn += "El valor de FPC es 11 (PC <- PC+4)";
                }
            if (i==6 && flagZ.Checked)
            {
                mn += "El valor de FPC es 10 (PC <- destino del branch, porque se cumple la condición)";
            }
            if (i == 6 && !flagZ.Checked)
            {
                mn += "El valor de FPC es 11 (PC <- PC+4, porque NO se cumple la condición)";
            }

            if (i == 7)
            {
                mn += "El valor de FPC es 01 (PC <- destino del salto)";
            }
            
            mn += br+  "El valor de LPC es 1 (Siempre se actualiza el registro PC)" + br;
            // Every index below 6 writes a register except SW (3); BEQ and J do not write one
            // either.
            if (i<6 && i!=3)
            {
                mn += "El valor de WR es 1 porque esta instrucción actualiza un registro" + br;
                
            }
            else
            {
                mn += "El valor de WR es 0 porque esta instrucción NO actualiza ningun registro" + br;
            }

            if(i==0)
            {
                mn += "FDC es 1 porque el nombre del registro destino es IB15-11" + br;
            }
            else if(i==1 || i==2 || i==5 || i == 4)
            {
                mn += "FDC es 0 porque el nombre del registro destino es IB20-16" + br;
            }
            else
            {
                mn += "FDC es irrelevante pq no se actualizan registros" + br;
            }

            if (i == 2)
            {
                mn += "FC es 0 porque a C se traslada la salida de la memoria" + br;
            }
            else if (i == 0 || i == 1 || i == 5 || i == 4)
            {
                mn += "FC es 1 porque a C se traslada la salida de la ALU" + br;
            }
            else
            {
                mn += "FC es irrelevante pq no se actualizan registros" + br;
            }
            // Only the I-format instructions use the extender: ORI zero-extends, LUI shifts the
            // immediate into the high half, and ADDI, LW, SW and BEQ sign-extend.
            if (i == 0 || i == 7)
            {
                mn += "EX es irrelevante pq no se utiliza el desplazamiento" + br;
            }
            else if(i==4)
            {
                mn += "EX es 01 porque el desplazamiento se extiende con 0's a izquierda" + br;
            }
            else if (i == 5)
            {
                mn += "EX es 10 porque el desplazamiento se extiende con 0's a derecha" + br;
            }
            else
            {
                mn += "EX es 00 porque el desplazamiento se extiende con el signo" + br;
            }

            if (i == 0 || i == 6)
                mn += "FB es 0 porque la ALU utiliza B como 2º operando" + br;
            else if (i == 7)
                mn += "FB es irrelevante porque no se usa la ALU" + br;
            else
                mn += "FB es 1 porque la ALU utiliza el desplazamiento como 2º operando" + br;

            if (i == 2)
                mn += "RM es 1 porque es necesario leer de la memoria" + br;
            else
                mn += "RM es irrelevante porque no se usa el dato leído de la memoria" + br;

            if (i == 3)
                mn += "WM es 1 porque es necesario escribir en la memoria" + br;
            else
                mn += "WM es 0 porque no hay que actualizar la memoria" + br;

            // R-format leaves the operation to the function field, BEQ compares by subtracting,
            // and ADDI, LW, SW and LUI all add.
            if (i == 0)
                mn += "OPALU es 111 porque la operación la determinan los bits 5-0 de IB" + br;
            else if ( i == 6)
                mn += "OPALU es 001 porque la operación a ejecutar es comparar (resta)" + br;
            else if (i == 4)
                mn += "OPALU es 011 porque la operación a ejecutar es OR" + br;
            else if (i == 7)
                mn += "OPALU es XXX porque el resultado de la ALU no se almacena" + br;
            else
                mn += "OPALU es 000 porque la operación a ejecutar es una suma" + br;

            toolTip1.SetToolTip(UC, mn);
        }

        private void midesigner()
        {
            // Creates 32 labels stacked mainH pixels apart from mainT. Each label's text has the
            // form "0x0c: 0x1234ABCD", and Refresco and load depend on that layout.
            Registros = new Label[32];
            for (int i = 0; i < 32; i++)
            {
                Registros[i] = new Label();
                Registros[i].BorderStyle = BorderStyle.Fixed3D;
                Registros[i].Font= this.textBoxPC.Font;
                Registros[i].Location = new System.Drawing.Point(mainL, mainT + mainH*i);
                Registros[i].Name = "label" + i.ToString();
                Registros[i].Size = new System.Drawing.Size(mainW, mainH);
                Registros[i].TabIndex = 0;
                Registros[i].BackColor = Color.White;
                // The address uses two hex digits (i*4 is at most 0x7c), so the 8-digit word
                // always starts at character 8.
                Registros[i].Text = "0x"+Convert.ToString(i*4,16).PadLeft(2, '0') + ": 0x"+ Convert.ToString(buildRandomInstr(i), 16).PadLeft(8, '0').ToUpper();
                Registros[i].TextAlign = ContentAlignment.MiddleCenter;
                Controls.Add(Registros[i]);
            }

            // Items are added in Instrucciones order, so Refresco can select the decoded
            // instruction with SelectedIndex = numopcode.
            for (int i=0;i< Instrucciones.Length; i++)
                comboBox1.Items.Add(Instrucciones[i]);

            // This gives tooltipUC a valid selection before the first Refresco.
            comboBox1.SelectedIndex = 1;
            // Sends the background picture behind the register labels, which are added after it.
            pictureBox1.SendToBack();
            verde.EndCap= LineCap.ArrowAnchor;
            verdet.EndCap = LineCap.ArrowAnchor;

            azul.EndCap = LineCap.ArrowAnchor;
            magenta.EndCap = LineCap.ArrowAnchor;
            azult.EndCap = LineCap.ArrowAnchor;
            magentat.EndCap = LineCap.ArrowAnchor;

            gold.EndCap=LineCap.ArrowAnchor ;

            negro.EndCap = LineCap.ArrowAnchor;

        }
        /// <summary>
        /// Builds a random word for slot i from the opcode table. J gets a target field of 0..30,
        /// ALU gets random rs, rt, rd and a function code, and the I-formats get registers plus an
        /// immediate of 0..255. For LUI (index 5) rs is forced to 0.
        /// </summary>
        private int buildRandomInstr(int i)
        {
            int si = rnd.Next(Opcodes.Length);
            int opc = Opcodes[si];
            if (opc == 2)
            {
                int js = rnd.Next( 31);
                return (opc << 26) | js;
            }
            int rv1 = rnd.Next(31);
            int rv2 = rnd.Next(31);
            if (si==5)
                rv1 = 0;

            if (opc == 0)
            {
                int f = Subcodes[rnd.Next(Subcodes.Length)];
                int Rd = rnd.Next(31);
                return ((opc << 26) | (rv1 << 21) | (rv2 << 16) | (Rd << 11) | f);
            }
            int cte = rnd.Next(256);
            // For BEQ a random target slot is chosen, and the offset is counted in words from slot
            // i+1 (PC+4). Example: i=5 and target 2 give calc=-4, stored as 65536-4=0xFFFC, the
            // 16-bit two's complement.
            if (si == 6)
            {
                BTB[i] = rnd.Next(31);
                int calc = BTB[i] - (i + 1);
                cte = calc < 0 ? 65536 + calc : calc;
                // BTB keeps the branch target as a byte address (slot 3 becomes 12). getFormato3
                // reaches the same destination from the offset stored above.
                BTB[i] *= 4;
            }
            return ((opc << 26) | (rv1 << 21) | (rv2 << 16) | cte);
        }

        /// <summary>
        /// Turns 8 hex digits into a 32-character bit string. Words with the top bit set parse as
        /// negative ints but still print 32 bits, and unparsable text gives all zeros.
        /// </summary>
        private string getInstr(string input)
        {
            try
            {
                int a = int.Parse(input, System.Globalization.NumberStyles.HexNumber);
                return (Convert.ToString(a, 2)).PadLeft(32, '0');

            }
            catch (Exception)
            {
            }
            return "00000000000000000000000000000000";

        }
        /// <summary>
        /// Groups the 32 bits in nibbles, e.g. "0010 0000 ...", with a trailing space.
        /// </summary>
        private string getFormato1(string input)
        {
            string a = getInstr(input);
            string res = "";
            for (int i = 0; i < 8; i++)
                res += a.Substring(i * 4, 4) + " ";
            return res;
        }
        /// <summary>
        /// Looks up the 6-bit opcode, maps unknown ones to index 0, and splits the bits the way
        /// that format divides them: R as 6/5/5/5/5/6, J as 6/26, and the rest as 6/5/5/16.
        /// </summary>
        private string getFormato2(string input)
        {
            string a = getInstr(input);
            string a0 = a.Substring(0, 6);
            int a1 =Convert.ToInt32(a0, 2);
            int found = 0 ;
            for (found=0;found< Opcodes.Length;found++)
                if (Opcodes[found] == a1)
                {
                    break;
                }
            if (found==Opcodes.Length)
            {
                found = 0;
            }
            // The shift and PC+4 hints show only in MIPS mode: the shift for J and BEQ, the PC+4
            // value for BEQ alone.
            shift.Visible = MIPS && found>5;
            plusPC.Visible = MIPS&& (found ==6);
            plusPC.Text = "(+PC+4: 0x"+Convert.ToString((PCVal+4), 16)+")";

            switch (found)
            {
                case 0: return a0 + "  " + a.Substring(6, 5) + " " + a.Substring(11, 5) + " " + a.Substring(16, 5) + " " + a.Substring(21, 5) + "  " + a.Substring(26, 6);
                case 6: return a0 + "  " + a.Substring(6, 5) + " " + a.Substring(11, 5) + "    " + a.Substring(16, 16);
                case 7: return a0 + "       " + a.Substring(6, 26);
                default: return a0 + "  " + a.Substring(6, 5) + " " + a.Substring(11, 5) + "    " + a.Substring(16, 16);

            }
        }
        /// <summary>
        /// Decodes the word into a mnemonic line and, as side effects, sets numopcode, formato (0
        /// for R, 1 for I, 2 for J), the register and immediate fields, MUX, EX and possibly
        /// destino_salto. Refresco reads all of these right after calling it.
        /// </summary>
        private string getFormato3(string input)
        {
            string a = getInstr(input);
            string mn="";
            string f = "";
            int a1 = Convert.ToInt32(a.Substring(0,6),2);

            int found2 = 0;
            

            for (found2 = 0; found2 < Opcodes.Length; found2++)
                if (Opcodes[found2] == a1)
                {
                    break;
                }
            if (found2 == Opcodes.Length)
            {
                found2 = 0;
            }
            mn = Instrucciones[found2].PadLeft(6, ' ');
            numopcode = found2;
            int rs = Convert.ToInt32(a.Substring(6, 5), 2);
            int rt = Convert.ToInt32(a.Substring(11, 5), 2);

            RF1 = rs;
            RF2 = rt;
            // RD starts as rt (bits 20..16), the destination for I-format; the R branch below
            // replaces it with bits 15..11.
            RD = Convert.ToInt32(a.Substring(11, 5), 2);
            INM = a.Substring(16, 16);
            // Unsigned value 0..65535; Refresco and the BEQ target treat it as a signed 16-bit
            // value.
            INM10 = Convert.ToInt32(INM,2);
            INMJ = a.Substring(6, 16);

            MUX = 1; EX = 0;
            if (numopcode==4)
            {
                EX = 1;
            }
            if (numopcode == 5)
            {
                EX = 2;
            }

            // J target: the 26-bit field times 4. destino_salto changes only when the result lands
            // inside the 128-byte memory; otherwise it keeps its previous value.
            if (numopcode==7)
            {
                formato = 2;
                int j = Convert.ToInt32(a.Substring(6, 26), 2);
                j *= 4;
                if (j >= 0 && j < 128)
                    destino_salto = (uint)j;
                return mn + "       0x" + Convert.ToString(j, 16).PadLeft(24, ' ');
            }
            formato = 1;
            int imm = Convert.ToInt32(a.Substring(16, 16), 2);
            // R-format: the function field picks the Funciones entry, and an unknown code falls
            // back to ADD.
            if (numopcode==0)// if ALU
            {
                MUX = 0;
                formato = 0;
                int func= Convert.ToInt32(a.Substring(26, 6), 2);
                int found = 0;

                for (found = 0; found < Subcodes.Length; found++)
                    if (Subcodes[found] == func)
                    {
                        break;
                    }
                if (found == Subcodes.Length)
                {
                    found = 0;
                }

                f = Funciones[found].PadLeft(6,' ');
                FUNCIDX = found;
                int rd = Convert.ToInt32(a.Substring(16, 5), 2);
                RD = rd;
                return mn+ "    $" + Convert.ToString(rs).PadLeft(2,'0') + "   $" + Convert.ToString(rt).PadLeft(2, '0') + "   $" + Convert.ToString(rd).PadLeft(2, '0') + "        " + f;
            }

            if (numopcode == 6) // BEQ
            {
                MUX = 0;
                imm*=4;
                // For BEQ the destination is PC+4 plus the signed immediate times 4, so a loaded
                // program branches by its own offset. As for J, it is updated only inside memory.
                int b = (int)PCVal + 4 + (short)INM10 * 4;
                if (b >= 0 && b < 128)
                    destino_salto = (uint)b;
                // The displayed offset is imm*4 read unsigned, so negative offsets print as large
                // hex values.
                return mn + "    $" + Convert.ToString(rs).PadLeft(2, '0') + "   $" + Convert.ToString(rt).PadLeft(2, '0') + "             " + "0x" + Convert.ToString(imm, 16).PadLeft(4, ' ');
            }
            return mn + "    $" + Convert.ToString(rs).PadLeft(2, '0') + "   $" + Convert.ToString(rt).PadLeft(2, '0') + "    " + Convert.ToString(imm).PadLeft(16,' ');
        }
        /// <summary>
        /// Raises the public refrescaotro flag. Refresco and refreshDecode clear it on entry and
        /// call this last, so it is true only once a refresh has finished.
        /// </summary>
        public void otroform()
        {
            refrescaotro = true;
        }
        /// <summary>
        /// Syncs the control-unit panel with the MIPS and decoder checkboxes and rebuilds its
        /// tooltip. Clearing cbDecoder here fires cbDecoder_CheckedChanged, which runs Refresco
        /// again.
        /// </summary>
        private void refreshDecode()
        {
            refrescaotro = false;

            cbDecoder.Visible = MIPS;
            if (!MIPS)
                cbDecoder.Checked = false;
            decode = cbDecoder.Checked;

            UC.Visible = decode;
            flagZ.Text = flagZ.Checked ? "flag Z = 1" : "flag Z = 0";
            tooltipUC();
            // For BEQ with the decoder on, the taken path is green: with Z set that is the jump
            // button (button2), otherwise the sequential button (button1).
            if (MIPS && numopcode == 6 && decode && flagZ.Checked)
            {
                button1.BackColor = Color.LightCoral;
                button2.BackColor = Color.LightGreen;
            }
            if (MIPS && numopcode == 6 && decode && !flagZ.Checked)
            {
                button2.BackColor = Color.LightCoral;
                button1.BackColor = Color.LightGreen;
            }
            otroform();
        }

        /// <summary>
        /// Redraws everything for the word at PCVal. It first resets both button colours, then
        /// decodes the word, and only after getFormato3 are numopcode, formato, destino_salto and
        /// INM10 current for the rest of the method.
        /// </summary>
        public void Refresco()
        {
            refrescaotro = false;
            // coloreo el PC (si se cambia a mano, que salga también coloreado)
            button1.BackColor = SystemColors.Control;
            button2.BackColor = SystemColors.Control;
            Registros[PCVal / 4].ForeColor = Color.Red;
            // Characters 8..15 of the label text are the 8 hex digits after "0xNN: 0x".
            string dato = Registros[PCVal / 4].Text.Substring(8, 8);

            instruccion.Text = getFormato1(dato);
            instrucciondec1.Text = getFormato2(dato);
            instrucciondec2.Text = getFormato3(dato);
            // Shows INM10 as signed 16-bit, e.g. 65532 becomes "-4".
            string cte = (INM10 < 32768) ? Convert.ToString(INM10, 10) : "-" + Convert.ToString(65536 - INM10, 10);
            string help="";


            if (numopcode == 6)
            {
                help = "En esta instrucción branch (BEQ), el campo inmediato es 0x" + Convert.ToString(INM10, 16).ToUpper()+ " ("+ cte + " en base 10), que multiplicado por 4 (0x" + Convert.ToString(INM10*4, 16).ToUpper() +")\n"+
                    "y sumado al valor de PC+4 (0x"+ Convert.ToString((PCVal+4), 16).ToUpper() +") determina que la siguiente instrucción sería 0x"+Convert.ToString(destino_salto, 16).ToUpper()+"\n"+
                    "(si se cumpliera la condición)";
            }
            if (numopcode == 7)
            {
                // destino_salto/4 gives back the 26-bit target field, e.g. target 0x20 shows field
                // 0x8.
                help = "En esta instrucción de salto J, el campo inmediato es 0x" + Convert.ToString(destino_salto/4, 16).ToUpper() + ", que multiplicado por 4,\n" +
                    "y completado con los cuatro bits más significativos de PC+4 (0000), \n determinan que la siguiente instrucción sería 0x" + Convert.ToString(destino_salto, 16).ToUpper() ;
            }

            toolTip1.SetToolTip(instrucciondec2, help);
            instrucciondec1.Visible = MIPS;
            instrucciondec2.Visible = MIPS;
                OPCODE = numopcode;
            if (MIPS && formato==2)
            {
                button1.BackColor = Color.LightCoral;
                button2.BackColor = Color.LightGreen;
            } else button1.BackColor = SystemColors.Control;
            veoInm = (formato == 1);
            veoD = (formato == 0) || ( (formato == 1) && (numopcode!=3) && !(numopcode == 6));
            veoF2 = ((formato == 0) || (numopcode == 3) || (numopcode == 6));
            veoF1 = (formato == 0) || (formato == 1);
            button2.Visible = MIPS && ((numopcode == 7) || (numopcode == 6) );
            // Selecting the decoded opcode raises comboBox1_SelectedIndexChanged when the index
            // changes, which runs refreshDecode.
            comboBox1.SelectedIndex = numopcode;
            labelFDC.Visible = decode && veoD;
            labelFDC.Text = formato == 0 ? "FDC=1" : "FDC=0";

            refreshDecode();
            // Refresh repaints the form and its children, so Form1_Paint and pictureBox2_Paint
            // redraw with the new flags.
            this.Refresh();
            otroform();
        }

        /// <summary>
        /// Al cambiar el textbox, se actualiza el PC y si es consistente el formato se cambia el resto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxPC_TextChanged(object sender, EventArgs e)
        {
            // Set by code that has just written the text itself, so this nested event is swallowed
            // once.
            if (ignorar) // la primera vez no debe cambiar nada
            {
                ignorar = false;
                return;
            }
            ignorar = false;
            Registros[PCVal / 4].ForeColor = Color.Black;
            string val = textBoxPC.Text;
            uint result;
            try
            {
                // Accepts "0x" hex or plain decimal; anything unparsable becomes 0.
                if (textBoxPC.Text.StartsWith("0x"))
                {
                    result = uint.Parse(val.Substring(2, val.Length - 2), System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    result = uint.Parse(val);
                }
            }
            catch (Exception)
            {
                result = 0;
            }
            // Out-of-range values reset to 0, and the rest round down to a word boundary. Example:
            // "13" becomes 12, written back as "0x0000000c".
            if (result >= (32 * 4))
                result = 0;
            result = (result / 4) * 4;
            string nuevo = "0x"+Convert.ToString(result, 16).PadLeft(8, '0');
            // Rewriting the text fires this handler again only if the text differs, so ignorar is
            // set exactly when that nested call will happen.
            ignorar = textBoxPC.Text != nuevo;
            textBoxPC.Text = nuevo;
            PCVal = result;
            Refresco();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            uint pc = 0;
            // Wraps from the last slot (124) back to 0.
            if (PCVal != (32 - 1) * 4)
                pc = PCVal + 4;
            else
                pc = 0;
            Registros[PCVal / 4].ForeColor = Color.Black;
            // The handler sees ignorar and returns, so PCVal is set and Refresco runs here
            // instead.
            ignorar = true;
            textBoxPC.Text = "0x"+Convert.ToString(pc, 16).PadLeft(8, '0');
            PCVal = pc;
            Refresco();
        }
        private void button2_Click(object sender, EventArgs e)
        {
            Registros[PCVal / 4].ForeColor = Color.Black;
            // Uses the target getFormato3 stored for the current BEQ or J.
            uint pc = destino_salto;
            string nuevo = "0x" + Convert.ToString(pc, 16).PadLeft(8, '0');
            ignorar = textBoxPC.Text != nuevo;
            textBoxPC.Text = nuevo;
            PCVal = destino_salto;
            Refresco();
        }
        /// <summary>
        /// Y coordinate 2 px below the control.
        /// </summary>
        private int abajocontrol(Control v)
        {
            return v.Top + v.Height + 2;
        }
        private void cbDecoder_CheckedChanged(object sender, EventArgs e)
        {
            decode = cbDecoder.Checked;
            Refresco();
        }

        private void pictureBoxOFF_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void Hyperlink_RequestNavigate()
        {
            // Hands the help address to the shell, which opens it in the default handler.
            System.Diagnostics.ProcessStartInfo sInfo = new System.Diagnostics.ProcessStartInfo("http://simulador.example/mips");
            System.Diagnostics.Process.Start(sInfo);
        }
        public bool OnlyHexInString(string test)
        {
            // True only when the whole string is one or more hex digits.
            return Regex.IsMatch(test, @"\A\b[0-9a-fA-F]+\b\Z");
        }
        /// <summary>
        /// Only the first 32 lines are examined. Each line of exactly 8 hex digits is written to
        /// the next slot from 0, and other lines are skipped without using a slot. Example:
        /// "0000000A", "xyz", "20080005" fill slots 0 and 1, and slots from 2 on keep their old
        /// words.
        /// </summary>
        private void load()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                StreamReader sr = File.OpenText(openFileDialog1.FileName);
                string[] lines = sr.ReadToEnd().Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                sr.Close();
                int idx = 0;
                for (int i = 0; i < Math.Min(32, lines.Length); i++)
                    if (lines[i].Length == 8 && OnlyHexInString(lines[i]))
                    {
                        Registros[idx].Text = "0x" + Convert.ToString(idx * 4, 16).PadLeft(2, '0') + ": 0x" + lines[i];
                        idx++;
                    }
            }
        }

        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {

            if ((e.KeyCode == Keys.F1))
                   Hyperlink_RequestNavigate();
            // F7 and F2 act only when myappcontext has been assigned.
            if (myappcontext != null && (e.KeyCode == Keys.F7))
            {
                myappcontext.Tag = 1011;
            }
            if (e.KeyCode == Keys.F10)
                textBoxPC.Text = "0x00000000";
            if (myappcontext != null && (e.KeyCode == Keys.F2))
            {
                this.load();
                // "0x000000" differs from the normalised "0x00000000", so the change event fires
                // even when PC is already 0 and slot 0 is redecoded with the loaded word.
                textBoxPC.Text = "0x000000";
            }
        }

        /// <summary>
        /// Same short-text trick as F2, so PC resets to 0 and refreshes even if it was already 0.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            textBoxPC.Text = "0x000000";
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            refreshDecode();
        }

        /// <summary>
        /// PINTA LOS BUSES
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>


        private void pictureBox2_Paint(object sender, PaintEventArgs e)
        {
            // Buses appear only in MIPS mode, offset 4 px into the picture box.
            if (MIPS)
                buses(e.Graphics, 4,0);
        }

        private void Form1_ResizeEnd(object sender, EventArgs e)
        {
            this.Refresh();
        }

        /// <summary>
        /// Genera otras instrucciones aleatorias
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void button4_Click(object sender, EventArgs e)
        {
            // Random BEQ targets here also refresh BTB through buildRandomInstr; the short PC text
            // afterwards forces a redecode.
            for (int i = 0; i < 32; i++)
            {
                Registros[i].Text = "0x" + Convert.ToString(i * 4, 16).PadLeft(2, '0') + ": 0x"+ Convert.ToString(buildRandomInstr(i), 16).ToUpper().PadLeft(8, '0');
            }
            textBoxPC.Text = "0x000000";
        }

        private void flagZ_CheckedChanged(object sender, EventArgs e)
        {
            refreshDecode();
        }

        private void UC_Paint(object sender, PaintEventArgs e)
        {
                
                // Passes the selected instruction index, the Z flag and the panel's paint surface
                // to uc.rellena.
                uc.rellena(comboBox1.SelectedIndex, flagZ.Checked,e.Graphics);
            
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
         
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // MIPS mode controls the decoded lines, the bus drawing and the decoder checkbox.
            MIPS = checkBox1.Checked;
            Refresco();

        }
        /// <summary>
        /// Scratch endpoints shared by buses and Form1_Paint; each drawing step sets both before
        /// using them.
        /// </summary>
        Point ori, des;
        Graphics g;
        private bool veoF1=false;
        private bool veoF2 = false;
        private bool veoD = false;
        private bool veoInm = false;
        private bool tipoR = false;
        private bool decode = false;
        
        /// <summary>
        /// Fields of the last word decoded by getFormato3, public so other windows can read them.
        /// </summary>
        public int RF1=0;
        public int RF2=0;
        public int RD=0;
        public int MUX=0;
        public int EX=0;
        public int OPCODE=0;
        public string INM="";
        public string INMJ = "";
        public int FUNCIDX = 0;
        /// <summary>
        /// Raw 16-bit immediate, 0..65535.
        /// </summary>
        private int INM10 = 0;
        /// <summary>
        /// True only between refreshes; see otroform.
        /// </summary>
        public bool refrescaotro = false;
        public ApplicationContext myappcontext = null;

        private Point derechodecontrl(Control c)
        {
            // Midpoint of the control's right edge.
            return new Point(c.Right, c.Top + c.Height / 2);
        }
        /// <summary>
        /// Draws the buses as vertical lines from y down to near the bottom of pictureBox5: first
        /// source at x, second source at x+60, destination at x+120 and immediate at x+265. Each
        /// bus is solid or faint according to the veo flags. The g parameter hides the field of the
        /// same name.
        /// </summary>
        private void buses(Graphics g, int x= 0, int y=0)
        {
            int bajocim = pictureBox5.Height - 10;
            int mediomd = pictureBox5.Height - 80;

            /*-----F1-----*/
            ori = new Point(x, y);
            des = new Point(x, bajocim);
                if (veoF1) // si tipo R
                    g.DrawLine(verde, ori, des);
                else
                    g.DrawLine(verdet, ori, des);
            /*-----F1-----*/

            /*-----F2-----*/
            ori = new Point(x + 60, y);
            des = new Point(x + 60, bajocim);
            if (veoF2)
                g.DrawLine(azul, ori, des);
            else
                g.DrawLine(azult, ori, des);
            // A faint magenta pass is always drawn over the second-source bus, whatever veoF2
            // says.
            g.DrawLine(magentat, ori, des);
            /*-----F2-----*/

            /*-----D-----*/

            int offx = x + 120;
            ori = new Point(offx, y);
            des = new Point(offx , bajocim);
            g.DrawLine(magentat, ori, des);

            // The destination bus comes from rd at x+120 in R-format and from rt at x+60
            // otherwise, bending across at mediomd and then running down x+120, which mirrors the
            // FDC choice.
            if (veoD)
            {
                offx = formato == 0 ? x + 120 : x + 60;
                ori = new Point(offx, y);
                des = new Point(offx, mediomd);
                if (formato != 0)
                    g.DrawLine(magenta1,des,new Point(x + 120,mediomd));
                else
                    g.DrawLine(magentat, new Point(x + 60, mediomd), new Point(x + 120, mediomd));
                g.DrawLine(magenta1, ori, des);
                g.DrawLine(magenta, new Point(x + 120,mediomd),new Point(x+120,bajocim));
            }
            /*-----D-----*/

            /*-----Inmediato-----*/

            ori = new Point(x + 220+35+10, y);
            des = new Point(x + 220+35 + 10, bajocim);
            if (veoInm)
                g.DrawLine(gold, ori, des);

            /*-----Inmediato-----*/
        }
        private void Form1_Paint(object sender, PaintEventArgs e)
        {
            // Draws through CreateGraphics rather than e.Graphics and disposes it at the end.
            g = CreateGraphics();
            // borro
            g.FillRectangle(regsColor, mainL - 2, mainT - 2, mainW + 5, mainH * 32 + 4);
            // Arrow from the PC box to the memory column at the box's mid-height.
            ori = derechodecontrl(textBoxPC);
            des = new Point(mainL, ori.Y);
            g.DrawLine(negro, ori, des);

            // Arrow from the memory column's right edge, just below the instruccion label, to 20
            // px from the form's right edge.
            ori = new Point(mainL + mainW , abajocontrol(instruccion));
            des = new Point(this.Width - 20, ori.Y);
            g.DrawLine(negro, ori, des);
            g.Dispose();




        }

    }
}
