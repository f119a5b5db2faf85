using System;
using System.Windows.Forms;

namespace dravalio.schoolmaster.hf_save_sisu_subj
{
    static class Program
    {
        /// <summary>
        /// With a grade argument the table for that grade is built and opened; without one the
        /// designer window starts.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                new Form1(args[0]);
                return;
            }
            Application.Run(new Form1());
        }
    }
}
