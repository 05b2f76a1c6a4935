using System;
using System.Windows.Forms;

namespace PCyMemInstrucciones
{
    static class Program
    {
        /// <summary>
        /// Punto de entrada principal para la aplicación.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form1 f = new Form1();
            // F2 y F7 necesitan el contexto de la aplicación
            f.myappcontext = new ApplicationContext(f);
            Application.Run(f.myappcontext);
        }
    }
}
