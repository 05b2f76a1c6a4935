/*
 * Draws a control-unit diagram onto a Graphics supplied by the caller. rellena stores the selected
 * instruction index and the zero flag, prints that instruction's mnemonic and 6-bit binary opcode,
 * then calls tabla. tabla draws a green table of control-signal rows, one per instruction, and
 * highlights the selected row in red. It also copies that row under a header at the bottom of the
 * clip area and joins the parts with arrowed lines. G, N and Z are set only by rellena, so tabla
 * and arrow rely on rellena having run first.
 */
using System;
using System.Drawing;

namespace PCyMemInstrucciones
{
    class unidadControl
    {
        public Graphics G;

        /// <summary>
        /// Parallel arrays: index i pairs a mnemonic with its opcode, and the same index selects
        /// row i of the flag table in tabla.
        /// </summary>
        string[] Instrucciones = { "ALU", "ADDI", "LW", "SW", "ORI", "LUI", "BEQ", "J" };
        int[] Opcodes = { 0, 8, 35, 43, 13, 15, 4, 2 };

        Pen rojo = new Pen(Color.Red);
        Pen caja = new Pen(Color.Green, 1);
        Pen caja2 = new Pen(Color.Red, 2);
        Pen caja3 = new Pen(Color.Black, 2);
        int Width = 460, Height = 200, BWidth = 40, BHeight = 80;
        bool Z;

        Font fa = new Font(FontFamily.GenericMonospace, 10);
        Font fb = new Font(FontFamily.GenericMonospace, 8);
        Font fc = new Font(FontFamily.GenericMonospace, 13);

        int N;

        /// <summary>
        /// Draws an arrowhead with its tip at (x, y): d 0 points right and d 1 points down; any
        /// other d draws nothing.
        /// </summary>
        private void arrow(int x, int y, int d)
        {
            if (d == 0)
            {
                G.DrawLine(caja, new Point(x, y), new Point(x - 4, y - 2));
                G.DrawLine(caja, new Point(x, y), new Point(x - 4, y + 2));
            }
            if (d == 1)
            {
                G.DrawLine(caja, new Point(x, y), new Point(x - 2, y - 4));
                G.DrawLine(caja, new Point(x, y), new Point(x + 2, y - 4));
            }
        }

        private void tabla()
        {
            int x = 160, y = 20, dy = 17;
            string FlagString = "FPC LPC WR FDC FC  EX  FB RM WM  OPALU";
            // Rows follow Instrucciones order, and there must be at least as many rows as
            // instructions, since the loop indexes them by Instrucciones.Length. The 'z' in row 6
            // is filled in from Z.
            string[] Flags = { "11 1 1 1 1 XX 0 X 0 111", 
                               "11 1 1 0 1 00 1 X 0 000", 
                               "11 1 1 0 0 00 1 1 0 000", 
                               "11 1 0 X X 00 1 0 1 000", 
                               "11 1 1 0 1 01 1 X 0 011", 
                               "11 1 1 0 1 10 1 X 0 000", 
                               "1z 1 0 X X 00 0 X 0 001",
                               "01 1 0 X X XX X X 0 XXX"};

            float dx = G.MeasureString(Flags[0], fc).Width;
            // px is the width of one monospace column.
            float px = dx / Flags[0].Length;

            // Row pitch comes from the measured text height and replaces the initial 17.
            dy = (int)G.MeasureString(Flags[0], fc).Height - 3;

            int Dx = (int)dx;

            G.DrawString(FlagString, fb, Brushes.Green, new Point(x - 2, y - dy + 2));

            string q = "";

            for (int i = 0; i < Instrucciones.Length; i++)
            {
                string s = Flags[i];
                // When index 6 (BEQ) is selected, its 'z' becomes '0' if Z is true and '1'
                // otherwise; for any other selection row 6 keeps the literal 'z'.
                if (N == 6)
                {
                    s = s.Replace('z', Z ? '0' : '1');
                }
                if (i == N)
                {
                    q = s;
                }
                G.DrawString(s, fc, i == N ? Brushes.Red : Brushes.Green, new Point(x, i * dy + y));
                G.DrawLine(caja, new Point(x, y + 1 + i * dy), new Point(x + Dx, y + 1 + i * dy));
            }

            G.DrawLine(caja, new Point(x, y + 1 + Instrucciones.Length * dy), new Point(x + Dx, y + 1 + Instrucciones.Length * dy));

            // Short horizontal stroke in row 6, drawn only when that row still shows the literal
            // 'z'.
            if (N != 6)
            {
                G.DrawLine(caja, new Point(x + 14, y + 1 + (Instrucciones.Length - 2) * dy + 3), new Point(x + 22, y + 1 + (Instrucciones.Length - 2) * dy + 3));
            }

            G.DrawLine(caja, new Point(x, y + 1), new Point(x, y + 1 + Instrucciones.Length * dy));
            G.DrawLine(caja, new Point(x + Dx, y), new Point(x + Dx, y + 1 + Instrucciones.Length * dy));

            G.DrawString(q, fc, Brushes.Red, new Point(x, (int)G.VisibleClipBounds.Height - 17));
            G.DrawString(FlagString, fb, Brushes.Green, new Point(x - 2, (int)G.VisibleClipBounds.Height - 30));

            // Elbow line from a fixed height near row 5 to the left edge of the selected row,
            // ending in a right-pointing arrowhead at x = 160.
            int x1 = 110, x2 = x1 + 25, x3 = x1 + 50;
            int y1 = y + (Instrucciones.Length - 3) * dy - 8, y2 = y + (N + 1) * dy - 8;

            G.DrawLine(caja, new Point(x1, y1), new Point(x2, y1));
            G.DrawLine(caja, new Point(x2, y1), new Point(x2, y2));
            G.DrawLine(caja, new Point(x2, y2), new Point(x3, y2));
            arrow(x3, y2, 0);

            // Vertical arrows run from just under the table to just above the bottom header copy.
            // b1 advances in fractions of a column width, so with px = 8 the first two lines sit
            // at x + 9 and x + 29.
            int a = y + Instrucciones.Length * dy + 2, b = (int)G.VisibleClipBounds.Height - 30;
            float b1 = px + 1;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);

            b1 += px * 2.5f;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);

            b1 += px * 2;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);

            b1 += px * 2;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);

            b1 += px * 2;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);

            b1 += px * 2.5f;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);

            b1 += px * 2.5f;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);

            b1 += px * 2;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);

            b1 += px * 2;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);

            b1 += px * 3;

            G.DrawLine(caja, new Point(x + (int)b1, a), new Point(x + (int)b1, b));
            arrow(x + (int)b1, b, 1);
        }

        /// <summary>
        /// n must be 0 to 7, or the array lookups throw. Example: n = 2 prints "LW  : 100011",
        /// since 35 in binary is 100011 and "LW" is padded to four characters.
        /// </summary>
        public void rellena(int n, bool z, Graphics g)
        {
            this.G = g;
            N = n;
            Z = z;

            g.DrawString(Instrucciones[n].PadRight(4, ' ') + ": " + Convert.ToString(Opcodes[n], 2).PadLeft(6, '0'), fa, Brushes.Green, new Point(6, 95));

            tabla();
        }
    }
}
