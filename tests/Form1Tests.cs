/*
 * xUnit tests that drive the Form1 simulator through its own controls and check the results. Each
 * test opens the form with its ApplicationContext and shows it, as Program does. It then writes
 * memory labels or the PC text box, clicks buttons, ticks check boxes or sends keys, and asserts
 * on PCVal, label text and colours, tooltips and painted pixels. The key handler and the tooltip
 * are private and are reached through reflection. The assembly attribute makes the tests run one
 * at a time.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PCyMemInstrucciones;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PCyMemInstrucciones.Tests
{
    public class Form1Tests
    {
        // Como Program: el formulario con su contexto, y mostrado para que los botones respondan
        static Form1 Abrir()
        {
            Form1 f = new Form1();
            f.myappcontext = new ApplicationContext(f);
            f.Show();
            return f;
        }

        /// <summary>
        /// Searches nested children too, and returns the first control with that name; First throws
        /// if no control has it.
        /// </summary>
        static Control C(Form1 f, string nombre)
        {
            return f.Controls.Find(nombre, true).First();
        }

        // "label6" es también la etiqueta PC: la posición de memoria es la última con ese nombre
        static Label Pos(Form1 f, int i)
        {
            // The false argument searches only the form's direct children, so controls nested in
            // containers are ignored here.
            return (Label)f.Controls.Find("label" + i, false).Last();
        }

        // Escribe una instrucción en una posición, como lo hace la carga con F2
        static void Escribir(Form1 f, int i, string hex)
        {
            // For i = 3 and "08000005" this gives "0x0c: 0x08000005". The word always starts at
            // character 8, which is what the Substring(8) calls in the tests rely on.
            Pos(f, i).Text = "0x" + (i * 4).ToString("x2") + ": 0x" + hex;
        }

        static void PonerPC(Form1 f, string texto)
        {
            C(f, "textBoxPC").Text = texto;
        }

        static void Click(Form1 f, string boton)
        {
            ((Button)C(f, boton)).PerformClick();
        }

        static void Tecla(Form1 f, Keys k)
        {
            // Calls the private key handler directly, with the form as sender, so no keyboard
            // focus or message loop is needed.
            typeof(Form1).GetMethod("Form1_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { f, new KeyEventArgs(k) });
        }

        static string Ayuda(Form1 f, string control)
        {
            // The tooltip component is a private field, read by reflection to get the help text
            // attached to a control.
            ToolTip t = (ToolTip)typeof(Form1).GetField("toolTip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            return t.GetToolTip(C(f, control));
        }

        static string Grupos(string hex)
        {
            // Builds the expected bit view: "08000005" becomes "0000 1000 0000 0000 0000 0000 0000
            // 0101 ", with a trailing space. A word with its top bit set parses to a negative int,
            // but base 2 still prints all 32 bits.
            string b = Convert.ToString(Convert.ToInt32(hex, 16), 2).PadLeft(32, '0');
            return string.Concat(Enumerable.Range(0, 8).Select(i => b.Substring(i * 4, 4) + " "));
        }

        static int Buscar(Form1 f, int opcode)
        {
            // Reloads a program with button4 up to 50 times and scans all 32 positions each time.
            // The uint shift keeps the top 6 bits, for example 0x10000003 >> 26 = 4.
            for (int intento = 0; intento < 50; intento++)
            {
                for (int i = 0; i < 32; i++)
                    if ((uint)Convert.ToInt32(Pos(f, i).Text.Substring(8), 16) >> 26 == opcode)
                        return i;
                Click(f, "button4");
            }
            // Reached only if none of the 50 loaded programs contained the opcode.
            throw new Exception("ningún programa con el opcode " + opcode);
        }

        [Fact]
        public void Arranque_llena_la_memoria_y_decodifica_la_posicion_0()
        {
            using (Form1 f = Abrir())
            {
                // The address is shown as two lowercase hex digits and the word as eight uppercase
                // ones.
                for (int i = 0; i < 32; i++)
                    Assert.Matches("^0x" + (i * 4).ToString("x2") + ": 0x[0-9A-F]{8}$", Pos(f, i).Text);
                // The PC starts at 0, so position 0 carries the red mark and its bits fill the
                // instruction box.
                Assert.Equal(Color.Red, Pos(f, 0).ForeColor);
                Assert.Equal(Grupos(Pos(f, 0).Text.Substring(8)), C(f, "instruccion").Text);
            }
        }

        [Fact]
        public void Escribir_el_PC_lo_normaliza_y_mueve_la_marca()
        {
            using (Form1 f = Abrir())
            {
                // 0x1F is 31, which is rounded down to the multiple of 4: 28 = 0x1c. The mark
                // moves from position 0 to position 28 / 4 = 7.
                PonerPC(f, "0x1F");
                Assert.Equal(28u, f.PCVal);
                Assert.Equal("0x0000001c", C(f, "textBoxPC").Text);
                Assert.Equal(Color.Black, Pos(f, 0).ForeColor);
                Assert.Equal(Color.Red, Pos(f, 7).ForeColor);
                Assert.Equal(Grupos(Pos(f, 7).Text.Substring(8)), C(f, "instruccion").Text);
            }
        }

        [Theory]
        [InlineData("9", 8u)]
        [InlineData("128", 0u)]
        [InlineData("hola", 0u)]
        public void El_PC_se_redondea_y_lo_invalido_vale_0(string texto, uint pc)
        {
            using (Form1 f = Abrir())
            {
                // Starts from 0x10 so that an expected 0 cannot be left over from the starting PC.
                PonerPC(f, "0x10");
                // "9" is read as decimal and rounded down to 8. "128" lies past the last address
                // 0x7c and gives 0, and text that is not a number also gives 0.
                PonerPC(f, texto);
                Assert.Equal(pc, f.PCVal);
                Assert.Equal("0x" + pc.ToString("x8"), C(f, "textBoxPC").Text);
            }
        }

        [Fact]
        public void PC_mas_4_avanza_y_vuelve_a_0_tras_0x7c()
        {
            using (Form1 f = Abrir())
            {
                // button1 adds 4. At 0x7c it wraps to 0, and the mark moves from the last position
                // back to the first.
                Click(f, "button1");
                Assert.Equal(4u, f.PCVal);
                PonerPC(f, "0x7c");
                Click(f, "button1");
                Assert.Equal(0u, f.PCVal);
                Assert.Equal("0x00000000", C(f, "textBoxPC").Text);
                Assert.Equal(Color.Black, Pos(f, 31).ForeColor);
                Assert.Equal(Color.Red, Pos(f, 0).ForeColor);
            }
        }

        [Fact]
        public void Saltar_en_J_lleva_el_PC_al_campo_por_4()
        {
            using (Form1 f = Abrir())
            {
                // Places a J whose target field is 5 at 0x0c. The jump lands at 5 * 4 = 20 = 0x14,
                // and the tooltip already shows that before the click.
                Escribir(f, 3, "08000005");
                PonerPC(f, "0xc");
                ((CheckBox)C(f, "checkBox1")).Checked = true;
                Assert.True(C(f, "button2").Visible);
                Assert.Contains("0x14", Ayuda(f, "instrucciondec2"));
                Click(f, "button2");
                Assert.Equal(20u, f.PCVal);
                Assert.Equal("0x00000014", C(f, "textBoxPC").Text);
            }
        }

        [Fact]
        public void Saltar_en_BEQ_lleva_el_PC_al_destino_de_su_inmediato()
        {
            using (Form1 f = Abrir())
            {
                // Finds a program holding a BEQ. Its low 16 bits are read as a signed short, so
                // the target is (i + 1 + inm) * 4.
                int i = Buscar(f, 4);
                short inm = (short)Convert.ToInt32(Pos(f, i).Text.Substring(12), 16);
                // The PC is entered as a decimal string here.
                PonerPC(f, (i * 4).ToString());
                ((CheckBox)C(f, "checkBox1")).Checked = true;
                Assert.True(C(f, "button2").Visible);
                Assert.True(C(f, "plusPC").Visible);
                Click(f, "button2");
                Assert.Equal((uint)((i + 1 + inm) * 4), f.PCVal);
                // un BEQ escrito en memoria como lo deja F2 salta por su propio inmediato: de 0x08 a 0x7c
                Escribir(f, 2, "1000001C");
                PonerPC(f, "8");
                Assert.Contains("sería 0x7C", Ayuda(f, "instrucciondec2"));
                Click(f, "button2");
                Assert.Equal(124u, f.PCVal);
            }
        }

        [Fact]
        public void Reiniciar_el_PC_con_el_boton_o_F10_lo_pone_a_0_y_refresca()
        {
            using (Form1 f = Abrir())
            {
                PonerPC(f, "0x10");
                // button3 sets the PC to 0 and takes the mark off the old position.
                Click(f, "button3");
                Assert.Equal(0u, f.PCVal);
                Assert.Equal(Color.Black, Pos(f, 4).ForeColor);
                // ya en 0, el botón redecodifica la posición 0
                Escribir(f, 0, "08000005");
                Click(f, "button3");
                Assert.Equal(Grupos("08000005"), C(f, "instruccion").Text);
                PonerPC(f, "0x10");
                // F10 goes through the key handler and has the same effect as button3.
                Tecla(f, Keys.F10);
                Assert.Equal(0u, f.PCVal);
                Assert.Equal(Color.Red, Pos(f, 0).ForeColor);
            }
        }

        [Fact]
        public void Nuevo_programa_cambia_la_memoria_y_reinicia_el_PC()
        {
            using (Form1 f = Abrir())
            {
                // Keeps the 32 memory texts before the reload so the test can show that button4
                // replaced them.
                string[] antes = Enumerable.Range(0, 32).Select(i => Pos(f, i).Text).ToArray();
                PonerPC(f, "0x10");
                Click(f, "button4");
                Assert.NotEqual(antes, Enumerable.Range(0, 32).Select(i => Pos(f, i).Text).ToArray());
                // Loading a new program also resets the PC to 0 and decodes the new word at
                // position 0.
                Assert.Equal(0u, f.PCVal);
                Assert.Equal(Grupos(Pos(f, 0).Text.Substring(8)), C(f, "instruccion").Text);
            }
        }

        [Theory]
        [InlineData("014B4820", "000000  01010 01011 01001 00000  100000", "   ALU    $10   $11   $09           ADD")]
        [InlineData("3549002A", "001101  01010 01001    0000000000101010", "   ORI    $10   $09                  42")]
        [InlineData("08000005", "000010       00000000000000000000000101", "     J       0x                      14")]
        [InlineData("FC000000", "111111  00000 00000 00000 00000  000000", "   ALU    $00   $00   $00           SLL")]
        public void La_vista_MIPS_separa_los_campos_segun_el_formato(string hex, string campos, string texto)
        {
            using (Form1 f = Abrir())
            {
                Escribir(f, 0, hex);
                CheckBox mips = (CheckBox)C(f, "checkBox1");
                mips.Checked = true;
                Assert.True(C(f, "instrucciondec1").Visible);
                Assert.True(C(f, "cbDecoder").Visible);
                Assert.Equal(campos, C(f, "instrucciondec1").Text);
                Assert.Equal(texto, C(f, "instrucciondec2").Text);
                // Unticking the MIPS box hides the decoded views again.
                mips.Checked = false;
                Assert.False(C(f, "instrucciondec2").Visible);
            }
        }

        [Fact]
        public void La_vista_MIPS_pinta_los_buses_de_una_ALU()
        {
            using (Form1 f = Abrir())
            using (Bitmap b = new Bitmap(C(f, "pictureBox2").Width, C(f, "pictureBox2").Height))
            {
                Escribir(f, 0, "014B4820");
                ((CheckBox)C(f, "checkBox1")).Checked = true;
                C(f, "pictureBox2").DrawToBitmap(b, new Rectangle(Point.Empty, b.Size));
                // For an ALU instruction the test expects green at (4, 20) and magenta at (124,
                // 20) of the bus picture.
                Assert.Equal(Color.Green.ToArgb(), b.GetPixel(4, 20).ToArgb());
                Assert.Equal(Color.Magenta.ToArgb(), b.GetPixel(124, 20).ToArgb());
            }
        }

        [Fact]
        public void La_unidad_de_control_sigue_a_BEQ_y_al_flag_Z()
        {
            using (Form1 f = Abrir())
            using (Bitmap b = new Bitmap(C(f, "UC").Width, C(f, "UC").Height))
            {
                // A BEQ at position 0, with the decoder shown, selects entry 6 in the control unit
                // combo box.
                Escribir(f, 0, "10000003");
                ((CheckBox)C(f, "checkBox1")).Checked = true;
                ((CheckBox)C(f, "cbDecoder")).Checked = true;
                Assert.True(C(f, "UC").Visible);
                Assert.Equal(6, ((ComboBox)C(f, "comboBox1")).SelectedIndex);
                CheckBox z = (CheckBox)C(f, "flagZ");
                // With Z = 1, button2 (jump) is highlighted green, button1 (PC + 4) coral, and the
                // help gives FPC 10. Clearing Z swaps the highlight and gives FPC 11.
                z.Checked = true;
                Assert.Equal("flag Z = 1", z.Text);
                Assert.Equal(Color.LightGreen, C(f, "button2").BackColor);
                Assert.Equal(Color.LightCoral, C(f, "button1").BackColor);
                Assert.Contains("FPC es 10", Ayuda(f, "UC"));
                z.Checked = false;
                Assert.Equal(Color.LightGreen, C(f, "button1").BackColor);
                Assert.Contains("FPC es 11", Ayuda(f, "UC"));
                C(f, "UC").DrawToBitmap(b, new Rectangle(Point.Empty, b.Size));
                // la fila elegida se pinta en rojo
                Assert.Contains(Enumerable.Range(0, b.Width * b.Height), p => b.GetPixel(p % b.Width, p / b.Width).R > 200 && b.GetPixel(p % b.Width, p / b.Width).G < 60);
            }
        }

        [Theory]
        [InlineData(0, "OPALU es 111")]
        [InlineData(1, "OPALU es 000")]
        [InlineData(4, "OPALU es 011")]
        [InlineData(6, "OPALU es 001")]
        [InlineData(7, "OPALU es XXX")]
        public void La_ayuda_de_la_unidad_de_control_da_el_OPALU_de_la_tabla(int instruccion, string opalu)
        {
            using (Form1 f = Abrir())
            {
                ((ComboBox)C(f, "comboBox1")).SelectedIndex = instruccion;
                // The control unit tooltip follows the combo box index. Index 7 has no defined
                // OPALU and shows XXX.
                Assert.Contains(opalu, Ayuda(f, "UC"));
            }
        }

        [Fact]
        public void F7_marca_el_contexto_de_la_aplicacion()
        {
            using (Form1 f = Abrir())
            {
                // F7 sets the application context's Tag to 1011, which is why the tests need the
                // context.
                Tecla(f, Keys.F7);
                Assert.Equal(1011, f.myappcontext.Tag);
            }
        }

        [Fact]
        public void Solo_se_cargan_lineas_hexadecimales()
        {
            using (Form1 f = Abrir())
            {
                // Digits and a-f in either case are accepted. A space, a letter past F or an empty
                // string is rejected.
                Assert.True(f.OnlyHexInString("0123abCD"));
                Assert.False(f.OnlyHexInString("0123abCG"));
                Assert.False(f.OnlyHexInString("0123 abc"));
                Assert.False(f.OnlyHexInString(""));
            }
        }

        [Fact]
        public void El_formulario_pinta_la_memoria_y_las_flechas()
        {
            using (Form1 f = Abrir())
            using (Bitmap b = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(b))
            {
                // Refresh and then DoEvents make sure painting has finished before the screen is
                // sampled, so the form must be visible on screen.
                f.Refresh();
                Application.DoEvents();
                Control pc = C(f, "textBoxPC");
                Func<int, int, int> pixel = (x, y) =>
                {
                    // Copies one screen pixel at a point given in the form's client coordinates.
                    g.CopyFromScreen(f.PointToScreen(new Point(x, y)), Point.Empty, b.Size);
                    return b.GetPixel(0, 0).ToArgb();
                };
                // Expects DarkCyan at (249, 300) in the memory drawing, and black just right of
                // the PC box at its vertical middle, where an arrow is drawn.
                Assert.Equal(Color.DarkCyan.ToArgb(), pixel(249, 300));
                Assert.Equal(Color.Black.ToArgb(), pixel(pc.Right + 5, pc.Top + pc.Height / 2));
            }
        }
    }
}
