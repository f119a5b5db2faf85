using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Text;
using inicls;

namespace dravalio.schoolmaster.g_siilsu_get
{
    public partial class Form1 : Form
    {
        string ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";

        /// <summary>
        /// Helper instance for other forms. It builds no window, so only the methods below are
        /// used.
        /// </summary>
        public Form1(int helper)
        {
        }

        public string get_fromfile(string path)
        {
            return File.ReadAllText(path, Encoding.UTF8);
        }

        /// <summary>
        /// Lines the text takes when wrapped in a box width pixels wide. Every "\r\n"-separated
        /// line counts at least once, so "" gives 1.
        /// </summary>
        public int get_boxlines(string text, int width, Font font)
        {
            int lines = 0;
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                foreach (string line in text.Split(new string[] { "\r\n" }, StringSplitOptions.None))
                {
                    int fitted, filled;
                    g.MeasureString(line, font, new SizeF(width, 100000), StringFormat.GenericDefault, out fitted, out filled);
                    lines += Math.Max(1, filled);
                }
            }
            return lines;
        }

        /// <summary>
        /// Position of the subject in the grade's orid.ini list with "창" expanded to its four
        /// parts, the same list the table columns follow.
        /// </summary>
        public int get_subsisu_index_tong(string subject, string grade)
        {
            string[] subs = IniControl.getIni(".\\orid.ini", "subj", grade).Replace("창", "자,동,봉,진").Split(',');
            return Array.IndexOf(subs, subject);
        }

        /// <summary>
        /// Cell paragraphs for the text, one per "\r\n"-separated line.
        /// </summary>
        public string get_tag2(string paraShape, string charShape, string text)
        {
            StringBuilder tag = new StringBuilder();
            foreach (string line in text.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                tag.Append("<P ParaShape=\"" + paraShape + "\" Style=\"0\"><TEXT CharShape=\"" + charShape + "\"><CHAR>"
                    + line.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;") + "</CHAR></TEXT></P>");
            }
            return tag.ToString();
        }

        public string get_junggam_gum(int n)
        {
            if (n > 0) { return "+" + n; }
            return n.ToString();
        }

        /// <summary>
        /// Week labels numbered through the year without the vacation gap: [0] one per ypone row,
        /// [1] one per yptwo row going on from the last term-1 number.
        /// </summary>
        public List<string>[] conv_bangsisu()
        {
            List<string>[] bang = { new List<string>(), new List<string>() };
            string[] sqls = { "Select pw From ypone order by pw", "Select pw From yptwo order by pw" };
            OleDbConnection conn = new OleDbConnection(ConStr2);
            conn.Open();
            int week = 0;
            for (int t = 0; t < 2; t++)
            {
                OleDbDataReader rd = new OleDbCommand(sqls[t], conn).ExecuteReader();
                while (rd.Read())
                {
                    week++;
                    bang[t].Add(week.ToString());
                }
                rd.Close();
            }
            conn.Close();
            return bang;
        }
    }
}
