/*
 * Builds the yearly lesson-hours table for one grade as a markup document, writes it to
 * .\hwp\시수표.hwp and opens it with the program registered for that file. Constructing the form with
 * a grade string runs save_sisu_hml_f straight from the constructor, while the parameterless
 * constructor only lays out the designer's button. save_sisu_hml_f reads term-1 and term-2 week
 * calendars and event rows from sm_md.mdb and counts timetable rows per week from year_table.mdb.
 * It then stretches each week's row height to fill a fixed page budget and fills template
 * fragments, loaded through gg, by replacing placeholder tokens. Settings come from several ini
 * files read with IniControl.getIni, and the planned hours that the actual totals are compared
 * against come from gsisup.mdb.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using inicls;
using System.IO;
using System.Text;
using dravalio.schoolmaster.g_siilsu_get;
using System.Diagnostics;

namespace dravalio.schoolmaster.hf_save_sisu_subj
{
    public partial class Form1 : Form
    {
        private IContainer components = null;


        /// <summary>
        /// Jet 4.0 connection strings with relative Data Source paths, so they resolve against the
        /// process's current directory. ConStr (year_table.mdb) supplies the per-period rows and
        /// time_table. ConStr2 (sm_md.mdb) supplies ypone, yptwo, basesmmd and huhangsa.
        /// </summary>
        string ConStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=year_table.mdb";
        string ConStr2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sm_md.mdb";
        string ConStr_sj1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj1.mdb";
        string ConStr_sj2 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=sj2.mdb";
        
        /// <summary>
        /// Designer constructor: it only builds the form and its button and does not generate the
        /// table.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Generates and opens the table for grade yyear during construction. InitializeComponent
        /// is not called on this path, so button1 is never created.
        /// </summary>
        public Form1(string yyear)
        {
            save_sisu_hml_f(yyear);
        }

        /// <summary>
        /// Only switches to the wait cursor; the table is not produced from this handler.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Produces the whole document for grade syear in one pass, and the order of the steps
        /// matters. Week lists and per-week counts are gathered first, and row heights are balanced
        /// before any row is emitted. The term-1 table's row-count placeholders are replaced before
        /// the term-2 header, which uses the same tokens, is appended. The planned-hours rows come
        /// last because they reuse the year totals left in shgo2, temp242 and tempt24.
        /// </summary>
        private void save_sisu_hml_f(string syear)
        {
            // gg serves every helper call below: conv_bangsisu, get_boxlines, get_fromfile,
            // get_subsisu_index_tong, get_tag2 and get_junggam_gum.
            g_siilsu_get.Form1 gg = new g_siilsu_get.Form1(1);
            List<string>[] conv_bang = null;
            bool conf_bang_yn = false;
            // With sett.ini bangno = 1, week labels come from conv_bang[0] for term 1 and
            // conv_bang[1] for term 2, indexed by the same position as Pw and Pw2s. Those lists
            // must therefore be at least as long as the week lists.
            if(IniControl.getIni(".\\sett.ini", "set", "bangno")=="1")
            {
                conf_bang_yn = true;
                conv_bang = gg.conv_bangsisu();                
            }


            // tjooss and tjoos hold the distinct pm values of term 1 and term 2 in first-seen
            // order. tcounts and tcounts2 hold how many weeks carry each value. Together they
            // drive the month groups, row spans and bordered cell zones of each table.
            System.Collections.Generic.List<string> tjooss = new System.Collections.Generic.List<string>(12);
            System.Collections.Generic.List<string> tjoos = new System.Collections.Generic.List<string>(12);
            System.Collections.Generic.List<int> tcounts = new System.Collections.Generic.List<int>(12);
            System.Collections.Generic.List<int> tcounts2 = new System.Collections.Generic.List<int>(12);

            // Pw holds the term-1 week keys and Pw2s the raw term-2 keys used in every query. Pw2
            // holds the renumbered term-2 keys, and Pw2view points at whichever of the two is
            // printed.
            System.Collections.Generic.List<string> Pw = new System.Collections.Generic.List<string>(30);
            System.Collections.Generic.List<string> Pw2 = new System.Collections.Generic.List<string>(30);
            System.Collections.Generic.List<string> Pw2s = new System.Collections.Generic.List<string>(30);
            System.Collections.Generic.List<string> Pw2view = new System.Collections.Generic.List<string>(30);

            // With sett.ini st2week = 1, term-2 weeks print renumbered from 1; any other value
            // shows the raw keys.
            bool plus2weeksyn = true;
            if (IniControl.getIni(".\\sett.ini", "set", "st2week") != "1")
            {
                plus2weeksyn = false;
            }

            // Unless sett.ini toyoil = 1, event rows with huha = '7' are left out of the week
            // notes. The clause is appended to the SQL text as it stands.
            String toyoil_where = "";
            if (IniControl.getIni(".\\sett.ini", "set", "toyoil") != "1")
            {
                toyoil_where = " and huha <> '7'";

            }

            // Per-week counts: PCount and PCount2 cover ailsu 1, 4, 5 and 11, and hrPCount and
            // hrPCount2 cover ailsu 6. Each term also keeps a running sum of both.
            System.Collections.Generic.List<string> Pd = new System.Collections.Generic.List<string>(30);
            System.Collections.Generic.List<string> Pd2 = new System.Collections.Generic.List<string>(30);
            System.Collections.Generic.List<int> PCount = new System.Collections.Generic.List<int>(30);
            System.Collections.Generic.List<int> PCount2 = new System.Collections.Generic.List<int>(30);
            int Pdsum1 = 0, Pdsum2 = 0;

            System.Collections.Generic.List<int> hrPCount = new System.Collections.Generic.List<int>(30);
            System.Collections.Generic.List<int> hrPCount2 = new System.Collections.Generic.List<int>(30);
            int hr1sum = 0, hr2sum = 0;

            // wPdsum1/2 hold each week's event note, wPdsumh1/2 the value get_boxlines returns for
            // it, and wPdsumhg1/2 the row height. The height lists get extra entries for the
            // summary rows, one after term 1 and four after term 2, so they can be indexed past
            // the last week.
            System.Collections.Generic.List<string> wPdsum1 = new System.Collections.Generic.List<string>(30);
            System.Collections.Generic.List<string> wPdsum2 = new System.Collections.Generic.List<string>(30);
            System.Collections.Generic.List<int> wPdsumhg1 = new System.Collections.Generic.List<int>(30);
            System.Collections.Generic.List<int> wPdsumhg2 = new System.Collections.Generic.List<int>(30);
            System.Collections.Generic.List<int> wPdsumh1 = new System.Collections.Generic.List<int>(30);
            System.Collections.Generic.List<int> wPdsumh2 = new System.Collections.Generic.List<int>(30);
            int Pwsum1 = 0, Pwsum2 = 0;


            // Name of the huhangsa column that flags an event for this grade, e.g. syear "3" gives
            // y3. It is concatenated into the SQL, so syear must be a bare grade token.
            string whhm = "y" + syear;
            
            OleDbConnection conn2 = new OleDbConnection(ConStr2);
            conn2.Open();
            // Rows arrive in pw order. The table loops later walk Pw sequentially while grouping
            // by tjooss and tcounts, so weeks sharing a pm value must be contiguous in this order
            // for labels and counts to line up.
            string sql = "Select pw, pd, pm From ypone order by pw";
            OleDbCommand cmd = new OleDbCommand(sql, conn2);
            OleDbDataReader rd = cmd.ExecuteReader();            
            while (rd.Read())
            {
                Pw.Add(rd[0].ToString());
                Pd.Add(rd[1].ToString());
                string tjoo = rd[2].ToString();
                if (!tjooss.Contains(tjoo))
                {
                    tjooss.Add(tjoo);
                }
            }
            rd.Close();
            for (int tj = 0; tj < tjooss.Count; tj++)
            {                
                // OLE DB parameters bind to the ? markers by position; the name given to
                // AddWithValue is only a label.
                sql = "Select count(pm) From ypone Where pm = ?";
                cmd = new OleDbCommand(sql, conn2);
                cmd.Parameters.AddWithValue("@pm", tjooss[tj]);
                tcounts.Add((int)(cmd.ExecuteScalar()));                
            }

            sql = "Select pw, pd, pm From yptwo order by pw";
            cmd = new OleDbCommand(sql, conn2);

            // Offset that renumbers term 2 so its first week becomes 1. A first pw of 23 gives
            // plusweek2 = 22, so pw 23 prints as 1 and pw 24 as 2; the offset stays 0 when
            // renumbering is off.
            int plusweek2 = 0;
            if (plus2weeksyn)
            {
                rd = cmd.ExecuteReader();
                // The first row of yptwo (ordered by pw) gives the offset, so pw must be an
                // integer column. With no term-2 weeks the check further down reports it.
                if (rd.Read())
                {
                    plusweek2 = rd.GetInt32(0) -1 ;
                }
                rd.Close();
            }

            // The same command runs again for the full read. The offset pass closed its reader
            // first because an OleDb connection allows only one open data reader at a time.
            rd = cmd.ExecuteReader();
            while (rd.Read())
            {
                int pwint = rd.GetInt32(0) - plusweek2;
                Pw2.Add(pwint.ToString());
                Pw2s.Add(rd[0].ToString());
                Pd2.Add(rd[1].ToString());
                string tjoo = rd[2].ToString();
                if (!tjoos.Contains(tjoo))
                {
                    tjoos.Add(tjoo);
                }
            }
            rd.Close();
            // Pw2view refers to the chosen list itself rather than a copy.
            if (plus2weeksyn) { Pw2view = Pw2; } else { Pw2view = Pw2s; }

            for (int tj = 0; tj < tjoos.Count; tj++)
            {
                
                sql = "Select count(pm) From yptwo Where pm = ?";
                cmd = new OleDbCommand(sql, conn2);
                cmd.Parameters.AddWithValue("@pm", tjoos[tj]);
                tcounts2.Add((int)(cmd.ExecuteScalar()));
                
            }


            // conn (year_table.mdb) stays open until the end of the method, while conn2 is closed
            // once the week data is read.
            OleDbConnection conn = new OleDbConnection(ConStr);
            conn.Open();
            // baseno splits huhangsa by huno: rows below it belong to term 1, rows at or above it
            // to term 2. Only the first row is read, so basesmmd must contain a row with abase =
            // '4'.
            sql = "Select baseno From basesmmd where abase = '4'";
            cmd = new OleDbCommand(sql, conn2);
            rd = cmd.ExecuteReader();
            rd.Read();
            string baseno = rd[0].ToString();
            rd.Close();

            // st2 is the ano at which term 2 begins in year_table. It is concatenated into later
            // SQL as a literal, so it must be numeric.
            sql = "Select st2 From time_table Where u1 = '2' ";
            cmd = new OleDbCommand(sql, conn);
            rd = cmd.ExecuteReader();
            rd.Read();
            string st2 = rd[0].ToString();
            rd.Close();

            // Font passed with width 130 to get_boxlines for every week note; it is disposed after
            // both term loops.
            Font yfont2 = new Font("굴림", 7);
            for (int y = 0; y < Pw.Count; y++)
            {
                // Counts only rows with achasi = '1' for the week; ano < st2 keeps the count
                // within term 1.
                sql = "Select count(ano) From year_table Where ano < " + st2 + " and ailsu in ('1', '4', '5', '11') " +
          "and aweekt = ? and achasi = '1'";
                cmd = new OleDbCommand(sql, conn);
                cmd.Parameters.AddWithValue("@aweekt", Pw[y]);
                int cont = (int)(cmd.ExecuteScalar());
                PCount.Add(cont);
                Pdsum1 += cont;

                sql = "Select count(ano) From year_table Where ano < " + st2 + " and ailsu = '6' " +
          "and aweekt = ? and achasi = '1'";
                cmd = new OleDbCommand(sql, conn);
                cmd.Parameters.AddWithValue("@aweekt", Pw[y]);
                cont = (int)(cmd.ExecuteScalar());
                hrPCount.Add(cont);
                hr1sum += cont;

                // Builds the week note from huhangsa rows in huno order. hustart holds the open
                // entry ("レ" means none), huda an optional range end and oname its nayoung text. A
                // row with a new nayoung ends the open entry as a line and opens another, while a
                // row with the same nayoung becomes the range end. So shmd 3.2 (월) then 3.4 (수)
                // with one nayoung give "3.2(월)-4(수) name".
                string hustart = "レ", huda = "", oname = "", prtstr = "";
                sql = "Select shmd, yuil, nayoung From huhangsa where huno < " +
                    baseno + " and huweek = ? and " + whhm + " = '1' " + toyoil_where + " order by huno";
                cmd = new OleDbCommand(sql, conn2);
                cmd.Parameters.AddWithValue("@huweek", Pw[y]);
                rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    // A DBNull shmd converts to an empty string and also lands here. It clears the
                    // open state without writing a line.
                    if (rd[0].ToString() == "" || rd[0].ToString() == null)
                    {
                        hustart = "レ";
                        huda = "";
                        oname = "レ";
                    }
                    else
                    {
                        if (hustart != "レ")
                        {
                            if (oname != rd[2].ToString())
                            {
                                prtstr = prtstr + hustart + huda + " " + oname + "\r\n";
                                hustart = rd[0].ToString() + "(" + rd[1].ToString() + ")";
                                huda = "";
                                oname = rd[2].ToString();
                            }
                            else
                            {
                                // Split('.')[1] takes the segment after the first dot, so shmd
                                // must contain one. Only the latest matching row is kept as the
                                // end, so a run of three rows shows the first and last dates.
                                huda = "-" + rd[0].ToString().Split('.')[1] + "(" + rd[1].ToString() + ")";
                            }
                        }
                        else
                        {
                            hustart = rd[0].ToString() + "(" + rd[1].ToString() + ")";
                            huda = "";
                            oname = rd[2].ToString();
                        }
                    }
                }
                rd.Close();
                // Adds the last open entry without a trailing line break; TrimEnd then strips any
                // trailing whitespace.
                if (hustart != "レ")
                {
                    prtstr = prtstr + hustart + huda + " " + oname;
                }

                string rstr = prtstr.TrimEnd();
                wPdsum1.Add(rstr);

                // A returned value of 1 gives height 800, and any other value gives lins * 700 +
                // 300: 2 gives 1700 and 3 gives 2400.
                int lins = gg.get_boxlines(rstr, 130, yfont2);

                wPdsumh1.Add(lins);
                if (lins == 1)
                {
                    wPdsumhg1.Add(800);
                    Pwsum1 += 800;
                }
                else
                {
                    int hg = lins * 700 + 300;
                    wPdsumhg1.Add(hg);
                    Pwsum1 += hg;
                }
            }
            
            // Height of the term-1 total row, read later as wPdsumhg1[Pw.Count].
            wPdsumhg1.Add(800);
            Pwsum1 += 800;
            

            // Term-2 counterpart of the loop above: the same queries with ano >= st2 and huno >=
            // baseno, keyed by the raw week keys in Pw2s.
            for (int y = 0; y < Pw2.Count; y++)
            {
                sql = "Select count(ano) From year_table Where ano >= " + st2 +" and ailsu in ('1', '4', '5', '11') " +
          "and aweekt = ? and achasi = '1'";
                cmd = new OleDbCommand(sql, conn);
                cmd.Parameters.AddWithValue("@aweekt", Pw2s[y]);
                int cont = (int)(cmd.ExecuteScalar());
                PCount2.Add(cont);
                Pdsum2 += cont;

                sql = "Select count(ano) From year_table Where ano >= " + st2 + " and ailsu = '6' " +
          "and aweekt = ? and achasi = '1'";
                cmd = new OleDbCommand(sql, conn);
                cmd.Parameters.AddWithValue("@aweekt", Pw2s[y]);
                cont = (int)(cmd.ExecuteScalar());
                hrPCount2.Add(cont);
                hr2sum += cont;

                string hustart = "レ", huda = "", oname = "", prtstr = "";
                sql = "Select shmd, yuil, nayoung From huhangsa where huno >= " +
                    baseno + " and huweek = ? and " + whhm + " = '1' " + toyoil_where + " order by huno";
                cmd = new OleDbCommand(sql, conn2);
                cmd.Parameters.AddWithValue("@huweek", Pw2s[y]);
                rd = cmd.ExecuteReader();
                while (rd.Read())
                {
                    if (rd[0].ToString() == "" || rd[0].ToString() == null)
                    {
                        hustart = "レ";
                        huda = "";
                        oname = "レ";
                    }
                    else
                    {
                        if (hustart != "レ")
                        {
                            if (oname != rd[2].ToString())
                            {
                                prtstr = prtstr + hustart + huda + " " + oname + "\r\n";
                                hustart = rd[0].ToString() + "(" + rd[1].ToString() + ")";
                                huda = "";
                                oname = rd[2].ToString();
                            }
                            else
                            {
                                huda = "-" + rd[0].ToString().Split('.')[1] + "(" + rd[1].ToString() + ")";
                            }
                        }
                        else
                        {
                            hustart = rd[0].ToString() + "(" + rd[1].ToString() + ")";
                            huda = "";
                            oname = rd[2].ToString();
                        }
                    }
                }
                rd.Close();
                if (hustart != "レ")
                {
                    prtstr = prtstr + hustart + huda + " " + oname;
                }
                
                string rstr = prtstr.TrimEnd();
                wPdsum2.Add(rstr);

                int lins = gg.get_boxlines(rstr, 130, yfont2);

                wPdsumh2.Add(lins);
                if (lins == 1)
                {
                    wPdsumhg2.Add(800);
                    Pwsum2 += 800;
                }
                else
                {
                    int hg = lins * 700 + 300;
                    wPdsumhg2.Add(hg);
                    Pwsum2 += hg;
                }
            }
            
            // Heights of the four rows after the term-2 weeks: the term-2 total, year total,
            // planned-hours row and difference row, read in that order as weekcount moves past
            // Pw2s.Count.
            for (int gg2 = 0; gg2 < 4; gg2++)
            {
                wPdsumhg2.Add(800);
                Pwsum2 += 800;                
            }

            // conn2 is not needed after this point, while conn stays open for the subject queries.
            yfont2.Dispose();
            conn2.Close();

            // Remaining height budget per term page: 61328 minus the natural heights, summary rows
            // included.
            int mokpyo1 = 61328 - Pwsum1;
            int mokpyo2 = 61328 - Pwsum2;

            // Balances the term-1 heights by lifting the shortest rows level by level, with tlist
            // holding the distinct heights in ascending order. If every row at the current level
            // can be lifted to the next height within the budget, they are lifted and then count
            // at the next level. Otherwise the rest of the budget is split evenly over the rows at
            // the current level and balancing stops.
            List<int> tlist = new List<int>();
            for (int tg = 0; tg < wPdsumhg1.Count; tg++)
            {
                if (!tlist.Contains(wPdsumhg1[tg])) { tlist.Add(wPdsumhg1[tg]); }
            }
            tlist.Sort();

            // Example: heights 800, 800 and 1700 with a budget of 2000. Level 800 has 2 rows and a
            // gap of 900, and 1800 fits, so both become 1700 and 200 remains. The loop then ends,
            // and the 200 goes to the even spread further down.
            bool pcountts = true;
            for (int n = 0; n < tlist.Count - 1; n++)
            {
                int g2 = tlist[n + 1] - tlist[n];
                int gaesu = 0;
                for (int t = 0; t < wPdsumhg1.Count; t++)
                {
                    if (wPdsumhg1[t] == tlist[n]) { gaesu++; }
                }

                if (gaesu * g2 <= mokpyo1)
                {
                    for (int t = 0; t < wPdsumhg1.Count; t++)
                    {
                        if (wPdsumhg1[t] == tlist[n])
                        {
                            // Per-row budget check. break leaves only this inner loop; the
                            // pcountts test below ends the outer one.
                            if (mokpyo1 - g2 > -1)
                            {
                                wPdsumhg1[t] += g2;
                                mokpyo1 -= g2;
                            }
                            else
                            {
                                pcountts = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Integer division drops the remainder here. mokpyo1 is then set to 0, so the
                    // later even spread does not run for this term.
                    int geul = mokpyo1 / gaesu;
                    for (int t = 0; t < wPdsumhg1.Count; t++)
                    {
                        if (wPdsumhg1[t] == tlist[n])
                        {
                            wPdsumhg1[t] += geul;
                        }
                    }
                    mokpyo1 = 0;
                    pcountts = false;
                }
                if (pcountts == false) { break; }
            }

            // The same balancing for the term-2 heights, using their own budget.
            tlist.Clear();
            for (int tg = 0; tg < wPdsumhg2.Count; tg++)
            {
                if (!tlist.Contains(wPdsumhg2[tg])) { tlist.Add(wPdsumhg2[tg]); }
            }
            tlist.Sort();

            pcountts = true;
            for (int n = 0; n < tlist.Count - 1; n++)
            {
                int g2 = tlist[n + 1] - tlist[n];
                int gaesu = 0;
                for (int t = 0; t < wPdsumhg2.Count; t++)
                {
                    if (wPdsumhg2[t] == tlist[n]) { gaesu++; }
                }

                if (gaesu * g2 <= mokpyo2)
                {
                    for (int t = 0; t < wPdsumhg2.Count; t++)
                    {
                        if (wPdsumhg2[t] == tlist[n])
                        {
                            if (mokpyo2 - g2 > -1)
                            {
                                wPdsumhg2[t] += g2;
                                mokpyo2 -= g2;
                            }
                            else
                            {
                                pcountts = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    int geul = mokpyo2 / gaesu;
                    for (int t = 0; t < wPdsumhg2.Count; t++)
                    {
                        if (wPdsumhg2[t] == tlist[n])
                        {
                            wPdsumhg2[t] += geul;
                        }
                    }
                    mokpyo2 = 0;
                    pcountts = false;
                }
                if (pcountts == false) { break; }                
            }

            // A leftover budget over 100 is shared equally by every row including summary rows,
            // e.g. 200 over 3 rows adds 66 to each. Smaller leftovers and division remainders stay
            // unused.
            if (mokpyo1 > 100)
            {
                int eachs = mokpyo1 / wPdsumhg1.Count;
                for (int t = 0; t < wPdsumhg1.Count; t++)
                {
                    wPdsumhg1[t] += eachs;
                }
            }
            if (mokpyo2 > 100)
            {
                int eachs = mokpyo2 / wPdsumhg2.Count;
                for (int t = 0; t < wPdsumhg2.Count; t++)
                {
                    wPdsumhg2[t] += eachs;
                }
            }


            //시수표-----------------------------------

            int[] test24 = new int[14];
            // test24 and test242 count subjects for the current week and are replaced after each
            // row. temp244 and temp242 accumulate per-subject term totals, temp22 holds the week's
            // two subtotals and shgo1 and shgo2 the term subtotals. Indices from
            // get_subsisu_index_tong must be below 14.
            int[] temp244 = new int[14];
            int[] test242 = new int[14];
            int[] temp242 = new int[14];
            int[] temp22 = new int[2];
            int tempt24 = 0;

            int[] shgo1 = new int[3];
            int[] shgo2 = new int[3];


            // sub24all lists this grade's subject tokens with the 창 entry expanded into 자, 동, 봉,
            // 진. Count slot s is written into token sub24all[s], so this order must match the
            // indices get_subsisu_index_tong returns. sub24 drops the ",창" entry and is paired
            // with the planned-hours list instead.
            string[] sub24all = IniControl.getIni(".\\orid.ini", "subj", syear).Replace("창", "자,동,봉,진").Split(',');
            string[] sub24 = IniControl.getIni(".\\orid.ini", "subj", syear).Replace(",창", "").Split(',');

            // Each term needs at least one week. These checks also come before tcounts[0] and
            // tcounts2[0] are read, which would fail on empty lists. conn2 is already closed here,
            // so only conn is closed.
            if (Pw.Count < 1)
            {
                MessageBox.Show("1학기에 해당되는 주가 편성되지 않았습니다. 학사일정을 올바르게 설정해주세요.");
                conn.Close();
                return;
            }
            if (Pw2s.Count < 1)
            {
                MessageBox.Show("2학기에 해당되는 주가 편성되지 않았습니다. 학사일정을 올바르게 설정해주세요.");
                conn.Close();
                return;
            }
            // colend is the last column address and yeoryoung the template prefix for the grade
            // band: grades 1 and 2 use _12_ and 18, grades 3 and 4 use _34_ and 22, and any other
            // value uses _56_ and 23. The preamble and tail always come from the _56_ prefix.
            string colend = "23";
            string exestring = ".\\prt_db\\sisu\\sisu_pfdb_56_";
            string yeoryoung = ".\\prt_db\\sisu\\sisu_pfdb_56_";
            if (syear == "1" || syear == "2")
            {
                yeoryoung = ".\\prt_db\\sisu\\sisu_pfdb_12_";
                colend = "18";
            }
            else if (syear == "3" || syear == "4")
            {
                yeoryoung = ".\\prt_db\\sisu\\sisu_pfdb_34_";
                colend = "22";
            }


            // Template fragments: preamble, table header, first row of the first month (s2head),
            // first row of a later month (s21), other week rows (s22) and the total row (s3head).
            string s1 = gg.get_fromfile(exestring + "1pre");
            string tablehead = gg.get_fromfile(yeoryoung + "2tablehead");
            string s2head = gg.get_fromfile(yeoryoung + "3row1");
            string s21 = gg.get_fromfile(yeoryoung + "3row2");
            string s22 = gg.get_fromfile(yeoryoung + "3row3");
            string s3head = gg.get_fromfile(yeoryoung + "4gae");

            StringBuilder all24 = new StringBuilder(1000000);


            OleDbConnection conn_sj1 = new OleDbConnection(ConStr_sj1);
            conn_sj1.Open();
            OleDbConnection conn_sj2 = new OleDbConnection(ConStr_sj2);
            conn_sj2.Open();

            all24.Append(s1);
            all24.Append(tablehead);
            
            // The usd.ini user value must contain an underscore, because its first two parts form
            // the caption.
            string cid = IniControl.getIni(".\\usd.ini", "login", "user");
            string[] schoolclass = cid.Split('_');
            string aname = IniControl.getIni(".\\usd.ini", "login", "aname");
            all24.Replace("レ학교명", schoolclass[0] + " " + schoolclass[1] + " 담임 " + aname + " (인)");

            all24.Replace("レ날짜", IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 1학기");
            all24.Replace("レ시수표", "연간 수업 시수 책정표");
            // gfont is split on 'ロ' and needs at least seven parts: parts 4, 0, 3, 1 and 2 fill
            // font slots 1 to 5, and parts 5 and 6 the two background colours. These replacements
            // act on all24 before the term-2 header is appended, so they reach only the term-1
            // header.
            string[] gfont = (IniControl.getIni(".\\printhml.ini", "gyangsic", "gfont")).Split('ロ');
            all24.Replace("レ폰트1", gfont[4]);
            all24.Replace("レ폰트2", gfont[0]);
            all24.Replace("レ폰트3", gfont[3]);
            all24.Replace("レ폰트4", gfont[1]);
            all24.Replace("レ폰트5", gfont[2]);
            all24.Replace("レ배경색1", gfont[5]);
            all24.Replace("レ배경색2", gfont[6]);
            // Cell-zone count: one zone per month group plus one.
            int sell = tjooss.Count + 1;
            all24.Replace("レ셀존카운트", sell.ToString());

            // One bordered CELLZONE per month group, running from its first row to its last. Data
            // rows start at row 4, so tcounts 4 and 5 give zones over rows 4–7 and 8–12, each
            // spanning columns 0 to colend.
            string sebyul1 = "<CELLZONE BorderFill=\"26\" EndColAddr=\"" + colend + "\" EndRowAddr=\"";
            string sebyul2 = "\" StartColAddr=\"0\" StartRowAddr=\"";
            string sebyul3 = "\" />";
            int gogu = 4;
            int gogu2 = 3;
            string gogu3 = "";
            for (int ggg = 0; ggg < tcounts.Count; ggg++)
            {
                gogu2 += tcounts[ggg];
                gogu3 += sebyul1 + gogu2 + sebyul2 + gogu + sebyul3;
                gogu += tcounts[ggg];
            }
            all24.Replace("レ셀존굵은선", gogu3);

            // my24row is a scratch buffer: a fragment is appended, its tokens are replaced, and it
            // is added to all24 and then cleared.
            StringBuilder my24row = new StringBuilder(10000);
            int weekcount = 0;
            int row24 = 3;
            // First month group of term 1. weekcount walks Pw from 0 across all groups, and row24
            // gives each week the next row address, starting at 4.
            for (int y = 0; y < tcounts[0]; y++)
            {
                row24++;
                // Subject counts use ailsu 1, 4 and 5 only, so they cover a different set of rows
                // than the PCount query that fills 교.
                sql = "Select asubj From year_table Where ailsu in ('1', '4', '5') and aweekt = ?  " +
                    "and ano < " + st2 + " order by ano";
                cmd = new OleDbCommand(sql, conn);                
                cmd.Parameters.AddWithValue("@aweekt", Pw[weekcount]);
                rd = cmd.ExecuteReader();                
                while (rd.Read())
                {
                    string tsj = rd[0].ToString();
                    if (tsj != "")
                    {
                        // tog selects the count slot. 자, 동, 봉, 진, 안 and 창 add to the second
                        // subtotal (소2); every other non-empty subject adds to the first (소1).
                        int tog = gg.get_subsisu_index_tong(tsj, syear);
                        test24[tog]++;
                        temp244[tog]++;
                        if (tsj == "자" || tsj == "동" || tsj == "봉" || tsj == "진" || tsj == "안"
                            || tsj == "창")
                        {
                            temp22[1]++;
                            shgo1[1] += 1;
                        }
                        else
                        {
                            temp22[0]++;
                            shgo1[0] += 1;
                        }
                    }                    
                }
                rd.Close();

                if (y == 0)
                {
                    my24row.Append(s2head);
                }
                else
                {
                    my24row.Append(s22);
                }

                // Subject tokens are replaced first, then the fixed tokens. 총계 is replaced before
                // 계, because replacing 계 first would also rewrite the 계 inside 총계.
                for (int s = 0; s < sub24all.Length; s++)
                {
                    my24row.Replace(sub24all[s], test24[s].ToString());
                }

                tempt24 = temp22[0] + temp22[1];
                my24row.Replace("소1", (temp22[0]).ToString());
                my24row.Replace("소2", (temp22[1]).ToString());
                my24row.Replace("총계", (tempt24).ToString());
                int sumgaa1 = PCount[weekcount] + hrPCount[weekcount];
                my24row.Replace("교", PCount[weekcount].ToString());
                my24row.Replace("융", hrPCount[weekcount].ToString());
                my24row.Replace("계", sumgaa1.ToString());
                my24row.Replace("レ높", wPdsumhg1[weekcount].ToString());
                my24row.Replace("レ로에", row24.ToString());
                // Week label: the raw key, or conv_bang[0] at the same position when bangno = 1.
                if (conf_bang_yn == false)
                {
                    my24row.Replace("주", Pw[weekcount]);
                }
                else {
                    my24row.Replace("주", conv_bang[0][weekcount]);
                }
                // Only the first row of a group carries the month label and its row span, which
                // equals the group's week count.
                if (y == 0)
                {
                    my24row.Replace("レ로스팬", tcounts[0].ToString());
                    my24row.Replace("월", tjooss[0]);
                }
                my24row.Replace("レ기간", Pd[weekcount]);
                // The week's event note is passed through get_tag2 with "6" and "8" before it
                // fills the note cell.
                my24row.Replace("レ비", gg.get_tag2("6", "8", wPdsum1[weekcount]));
                all24.Append(my24row);
                my24row.Remove(0, my24row.Length);

                // Per-week counters restart for the next row, while temp244 and shgo1 keep
                // accumulating.
                test24 = new int[14];
                temp22[0] = 0;
                temp22[1] = 0;

                weekcount++;
            }
            // Later month groups use s21 for their first row. tcounts must sum to Pw.Count so that
            // weekcount stays within Pw, Pd and the count lists.
            for (int x = 1; x < tjooss.Count; x++)
            {
                for (int y = 0; y < tcounts[x]; y++)
                {
                    row24++;
                    sql = "Select asubj From year_table Where ailsu in ('1', '4', '5') and aweekt = ?  " +
                    "and ano < " + st2 + " order by ano";
                    cmd = new OleDbCommand(sql, conn);                    
                    cmd.Parameters.AddWithValue("@aweekt", Pw[weekcount]);
                    rd = cmd.ExecuteReader();                    
                    while (rd.Read())
                    {
                        string tsj = rd[0].ToString();
                        if (tsj != "")
                        {
                            int tog = gg.get_subsisu_index_tong(tsj, syear);
                            test24[tog]++;
                            temp244[tog]++;
                            if (tsj == "자" || tsj == "동" || tsj == "봉" || tsj == "진" || tsj == "안"
                                || tsj == "창")
                            {
                                temp22[1]++;
                                shgo1[1] += 1;
                            }
                            else
                            {
                                temp22[0]++;
                                shgo1[0] += 1;
                            }
                        }
                    }
                    rd.Close();

                    if (y == 0)
                    {
                        my24row.Append(s21);
                    }
                    else
                    {
                        my24row.Append(s22);
                    }

                    for (int s = 0; s < sub24all.Length; s++)
                    {
                        my24row.Replace(sub24all[s], test24[s].ToString());
                    }

                    tempt24 = temp22[0] + temp22[1];
                    my24row.Replace("소1", (temp22[0]).ToString());
                    my24row.Replace("소2", (temp22[1]).ToString());
                    my24row.Replace("총계", (tempt24).ToString());
                    int sumgaa1 = PCount[weekcount] + hrPCount[weekcount];
                    my24row.Replace("교", PCount[weekcount].ToString());
                    my24row.Replace("융", hrPCount[weekcount].ToString());
                    my24row.Replace("계", sumgaa1.ToString());
                    my24row.Replace("レ높", wPdsumhg1[weekcount].ToString());
                    my24row.Replace("レ로에", row24.ToString());
                    if (conf_bang_yn == false)
                    {
                        my24row.Replace("주", Pw[weekcount]);
                    }
                    else
                    {
                        my24row.Replace("주", conv_bang[0][weekcount]);
                    }
                    if (y == 0)
                    {
                        my24row.Replace("レ로스팬", tcounts[x].ToString());
                        my24row.Replace("월", tjooss[x]);
                    }
                    my24row.Replace("レ기간", Pd[weekcount]);
                    my24row.Replace("レ비", gg.get_tag2("6", "8", wPdsum1[weekcount]));
                    all24.Append(my24row);
                    my24row.Remove(0, my24row.Length);

                    test24 = new int[14];
                    temp22[0] = 0;
                    temp22[1] = 0;

                    weekcount++;
                }
            }
            // Term-1 total row. weekcount now equals Pw.Count, which indexes the extra height
            // added after the term-1 weeks.
            row24++;
            my24row.Append(s3head);
            tempt24 = shgo1[0] + shgo1[1];
            my24row.Replace("소1", shgo1[0].ToString());
            my24row.Replace("소2", shgo1[1].ToString());
            my24row.Replace("총계", tempt24.ToString());
            int sumsum = Pdsum1 + hr1sum;
            my24row.Replace("교", Pdsum1.ToString());
            my24row.Replace("융", hr1sum.ToString());
            my24row.Replace("계", sumsum.ToString());
            my24row.Replace("レ통", "1학기 계");
            my24row.Replace("レ높", wPdsumhg1[weekcount].ToString());
            my24row.Replace("レ로에", row24.ToString());
            my24row.Replace("レ비", gg.get_tag2("6", "8", ""));

            for (int s = 0; s < sub24all.Length; s++)
            {
                my24row.Replace(sub24all[s], temp244[s].ToString());                
            }
            all24.Append(my24row);
            my24row.Remove(0, my24row.Length);

            // The term-1 row count, end row and end column are resolved now, before the term-2
            // header with the same tokens is appended.
            int exer = row24 + 1;
            all24.Replace("レ로카운트", exer.ToString());
            all24.Replace("レ엔드로", row24.ToString());
            all24.Replace("レ엔드콜", colend);

            //2학기


            string s1s = "</TABLE><CHAR /></TEXT></P><P ColumnBreak=\"false\" PageBreak=\"true\" ParaShape=\"1\" Style=\"0\"><TEXT CharShape=\"2\">";
            // Closes the term-1 table and opens a new paragraph with a page break for term 2.
            all24.Append(s1s);

            // The term-2 header is filled in my24row so that its replacements cannot touch the
            // finished term-1 part.
            my24row.Append(tablehead);

            my24row.Replace("レ학교명", schoolclass[0] + " " + schoolclass[1] + " 담임 " + aname + " (인)");
            my24row.Replace("レ날짜", IniControl.getIni(".\\inis.ini", "ayear", "ayear") + "학년도 2학기");
            my24row.Replace("レ시수표", "연간 수업 시수 책정표");
            sell = tjoos.Count + 1;
            my24row.Replace("レ셀존카운트", sell.ToString());

            gogu = 4;
            gogu2 = 3;
            gogu3 = "";
            for (int ggg = 0; ggg < tcounts2.Count; ggg++)
            {
                gogu2 += tcounts2[ggg];
                gogu3 += sebyul1 + gogu2 + sebyul2 + gogu + sebyul3;
                gogu += tcounts2[ggg];
            }
            my24row.Replace("レ셀존굵은선", gogu3);

            all24.Append(my24row);
            my24row.Remove(0, my24row.Length);

            // Row addresses and the week index restart for the term-2 table.
            weekcount = 0;
            row24 = 3;

            for (int y = 0; y < tcounts2[0]; y++)
            {
                row24++;
                sql = "Select asubj From year_table Where ailsu in ('1', '4', '5') and aweekt = ?  " +
                    "and ano >= " + st2 + " order by ano";
                cmd = new OleDbCommand(sql, conn);                
                cmd.Parameters.AddWithValue("@aweekt", Pw2s[weekcount]);
                rd = cmd.ExecuteReader();                
                while (rd.Read())
                {
                    string tsj = rd[0].ToString();
                    if (tsj != "")
                    {
                        int tog = gg.get_subsisu_index_tong(tsj, syear);
                        test242[tog]++;
                        temp242[tog]++;
                        if (tsj == "자" || tsj == "동" || tsj == "봉" || tsj == "진" || tsj == "안"
                             || tsj == "창")
                        {
                            temp22[1]++;
                            shgo2[1] += 1;
                        }
                        else
                        {
                            temp22[0]++;
                            shgo2[0] += 1;
                        }
                    }
                }
                rd.Close();

                if (y == 0)
                {
                    my24row.Append(s2head);
                }
                else
                {
                    my24row.Append(s22);
                }

                for (int s = 0; s < sub24all.Length; s++)
                {
                    my24row.Replace(sub24all[s], test242[s].ToString());
                }

                tempt24 = temp22[0] + temp22[1];
                my24row.Replace("소1", (temp22[0]).ToString());
                my24row.Replace("소2", (temp22[1]).ToString());
                my24row.Replace("총계", (tempt24).ToString());
                int psum = PCount2[weekcount] + hrPCount2[weekcount];
                my24row.Replace("교", PCount2[weekcount].ToString());
                my24row.Replace("융", hrPCount2[weekcount].ToString());
                my24row.Replace("계", psum.ToString());
                my24row.Replace("レ높", wPdsumhg2[weekcount].ToString());
                my24row.Replace("レ로에", row24.ToString());
                // Term-2 rows print Pw2view or conv_bang[1] as the label but query year_table by
                // Pw2s.
                if (conf_bang_yn == false)
                {
                    my24row.Replace("주", Pw2view[weekcount]);
                }
                else
                {
                    my24row.Replace("주", conv_bang[1][weekcount]);
                }
                if (y == 0)
                {
                    my24row.Replace("レ로스팬", tcounts2[0].ToString());
                    my24row.Replace("월", tjoos[0]);
                }
                my24row.Replace("レ기간", Pd2[weekcount]);
                my24row.Replace("レ비", gg.get_tag2("6", "8", wPdsum2[weekcount]));
                all24.Append(my24row);
                my24row.Remove(0, my24row.Length);

                test242 = new int[14];
                temp22[0] = 0;
                temp22[1] = 0;

                weekcount++;
            }
            for (int x = 1; x < tjoos.Count; x++)
            {
                for (int y = 0; y < tcounts2[x]; y++)
                {
                    row24++;
                    sql = "Select asubj From year_table Where ailsu in ('1', '4', '5') and aweekt = ?  " +
                    "and ano >= " + st2 + " order by ano";
                    cmd = new OleDbCommand(sql, conn);                    
                    cmd.Parameters.AddWithValue("@aweekt", Pw2s[weekcount]);
                    rd = cmd.ExecuteReader();                    
                    while (rd.Read())
                    {
                        string tsj = rd[0].ToString();
                        if (tsj != "")
                        {
                            int tog = gg.get_subsisu_index_tong(tsj, syear);
                            test242[tog]++;
                            temp242[tog]++;
                            if (tsj == "자" || tsj == "동" || tsj == "봉" || tsj == "진" || tsj == "안"
                            || tsj == "창")
                            {
                                temp22[1]++;
                                shgo2[1] += 1;
                            }
                            else
                            {
                                temp22[0]++;
                                shgo2[0] += 1;
                            }
                        }
                    }
                    rd.Close();

                    if (y == 0)
                    {
                        my24row.Append(s21);
                    }
                    else
                    {
                        my24row.Append(s22);
                    }

                    for (int s = 0; s < sub24all.Length; s++)
                    {
                        my24row.Replace(sub24all[s], test242[s].ToString());
                    }

                    tempt24 = temp22[0] + temp22[1];
                    my24row.Replace("소1", (temp22[0]).ToString());
                    my24row.Replace("소2", (temp22[1]).ToString());
                    my24row.Replace("총계", (tempt24).ToString());
                    int psum = PCount2[weekcount] + hrPCount2[weekcount];
                    my24row.Replace("교", PCount2[weekcount].ToString());
                    my24row.Replace("융", hrPCount2[weekcount].ToString());
                    my24row.Replace("계", psum.ToString());
                    my24row.Replace("レ높", wPdsumhg2[weekcount].ToString());
                    my24row.Replace("レ로에", row24.ToString());
                    if (conf_bang_yn == false)
                    {
                        my24row.Replace("주", Pw2view[weekcount]);
                    }
                    else
                    {
                        my24row.Replace("주", conv_bang[1][weekcount]);
                    }
                    if (y == 0)
                    {
                        my24row.Replace("レ로스팬", tcounts2[x].ToString());
                        my24row.Replace("월", tjoos[x]);
                    }
                    my24row.Replace("レ기간", Pd2[weekcount]);
                    my24row.Replace("レ비", gg.get_tag2("6", "8", wPdsum2[weekcount]));

                    all24.Append(my24row);
                    my24row.Remove(0, my24row.Length);

                    test242 = new int[14];
                    temp22[0] = 0;
                    temp22[1] = 0;

                    weekcount++;
                }
            }
            // Term-2 total row, using the first extra height after the term-2 weeks.
            row24++;
            my24row.Append(s3head);
            tempt24 = shgo2[0] + shgo2[1];
            my24row.Replace("소1", shgo2[0].ToString());
            my24row.Replace("소2", shgo2[1].ToString());
            my24row.Replace("총계", tempt24.ToString());
            int sumsum2 = Pdsum2 + hr2sum;
            my24row.Replace("교", Pdsum2.ToString());
            my24row.Replace("융", hr2sum.ToString());
            my24row.Replace("계", sumsum2.ToString());
            my24row.Replace("レ통", "2학기 계");
            my24row.Replace("レ높", wPdsumhg2[weekcount].ToString());
            my24row.Replace("レ로에", row24.ToString());
            my24row.Replace("レ비", gg.get_tag2("6", "8", ""));
            for (int s = 0; s < sub24all.Length; s++)
            {
                my24row.Replace(sub24all[s], temp242[s].ToString());
            }
            all24.Append(my24row);
            my24row.Remove(0, my24row.Length);
            weekcount++;

            //합계
            for (int s = 0; s < sub24all.Length; s++)
            {
                // temp242 becomes the per-subject year total, which the difference row below
                // relies on.
                temp242[s] += temp244[s];
            }
            row24++;
            my24row.Append(s3head);
            // shgo2 and tempt24 now hold year totals and are reused by the difference row.
            shgo2[0] += shgo1[0];
            shgo2[1] += shgo1[1];
            tempt24 = shgo2[0] + shgo2[1];
            my24row.Replace("소1", shgo2[0].ToString());
            my24row.Replace("소2", shgo2[1].ToString());
            my24row.Replace("총계", tempt24.ToString());
            // Pdsum1 and hr1sum are overwritten here with year sums.
            sumsum2 = sumsum2 + sumsum;
            Pdsum1 += Pdsum2;
            hr1sum += hr2sum;
            my24row.Replace("교", Pdsum1.ToString());
            my24row.Replace("융", hr1sum.ToString());
            my24row.Replace("계", sumsum2.ToString());
            my24row.Replace("レ통", "1, 2학기 계");
            my24row.Replace("レ높", wPdsumhg2[weekcount].ToString());
            my24row.Replace("レ로에", row24.ToString());
            my24row.Replace("レ비", gg.get_tag2("6", "8", ""));

            for (int s = 0; s < sub24all.Length; s++)
            {
                my24row.Replace(sub24all[s], temp242[s].ToString());
            }
            all24.Append(my24row);
            my24row.Remove(0, my24row.Length);

            weekcount++;


            // miria3rd receives the planned hours from gsisup.mdb, one entry per pair of rows.
            List<int> miria3rd = new List<int>();

            string sys3rd = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=gsisup.mdb";
            OleDbConnection gcon = new OleDbConnection(sys3rd);
            gcon.Open();
            // gmemo gg = '0' selects the table: gc = 1 uses the shared gsisup table, and any other
            // value uses gsisup followed by the grade. That name is built into the SQL.
            sql = "Select gc From gmemo Where gg = '0' ";
            cmd = new OleDbCommand(sql, gcon);
            rd = cmd.ExecuteReader();
            rd.Read();
            string gc = rd[0].ToString();
            rd.Close();

            string gtable = "gsisup";
            if (gc != "1") { gtable = "gsisup" + syear; }

            sql = "Select gsisuin From " + gtable + " where gyear = ? order by gnum";
            cmd = new OleDbCommand(sql, gcon);
            cmd.Parameters.AddWithValue("@gyear", syear);
            rd = cmd.ExecuteReader();
            int pairsum = 0;
            // Rows are consumed in pairs in gnum order, and each pair is summed into one entry,
            // e.g. 34, 34, 68, 68 gives 68 and 136. The data must hold an even number of rows so
            // the second Read finds a value.
            while (rd.Read())
            {
                pairsum = rd.GetInt32(0);
                rd.Read();
                pairsum += rd.GetInt32(0);
                miria3rd.Add(pairsum);
            }
            rd.Close();
            gcon.Close();

            row24++;
            // Planned-hours row. Token sub24[s] gets miria3rd[s], 소1 their sum, 소2 the last entry
            // of miria3rd, and 총계 both together; the 계 column is blanked. miria3rd needs at least
            // as many entries as sub24.
            string s3head2 = gg.get_fromfile(yeoryoung + "4gae2");
            my24row.Append(s3head2);
            int s3sum = 0;
            for (int s = 0; s < sub24.Length; s++)
            {
                my24row.Replace(sub24[s], miria3rd[s].ToString());
                s3sum += miria3rd[s];
            }
            int vstr3 = miria3rd.Count -1;
            int s3sum2 = s3sum + miria3rd[vstr3];
            my24row.Replace("소1", s3sum.ToString());
            my24row.Replace("소2", miria3rd[vstr3].ToString());
            my24row.Replace("총계", s3sum2.ToString());
            my24row.Replace("계", "");
            my24row.Replace("レ기준", "본교 편제 시수");
            my24row.Replace("レ높", wPdsumhg2[weekcount].ToString());
            my24row.Replace("レ로에", row24.ToString());
            my24row.Replace("レ비", gg.get_tag2("6", "8", ""));
            all24.Append(my24row);
            my24row.Remove(0, my24row.Length);
            weekcount++;


            // Difference row: year actual minus planned for each subject, both subtotals and the
            // grand total, each formatted by get_junggam_gum. s3sum is reused, first for the 소1
            // difference and then for 소2.
            row24++;
            my24row.Append(s3head2);
            int s3sumgaa = 0;
            for (int s = 0; s < sub24.Length; s++)
            {
                s3sumgaa = temp242[s] - miria3rd[s];
                my24row.Replace(sub24[s], gg.get_junggam_gum(s3sumgaa));
            }
            s3sum = shgo2[0] - s3sum;
            my24row.Replace("소1", gg.get_junggam_gum(s3sum));
            s3sum = shgo2[1] - miria3rd[vstr3];
            my24row.Replace("소2", gg.get_junggam_gum(s3sum));
            // tempt24 still holds the year grand total set for the year-total row.
            s3sumgaa = tempt24 - s3sum2;
            my24row.Replace("총계", gg.get_junggam_gum(s3sumgaa));
            my24row.Replace("계", "");
            my24row.Replace("レ기준", "증감 현황");
            my24row.Replace("レ높", wPdsumhg2[weekcount].ToString());
            my24row.Replace("レ로에", row24.ToString());
            my24row.Replace("レ비", gg.get_tag2("6", "8", ""));
            all24.Append(my24row);
            my24row.Remove(0, my24row.Length);
            weekcount++;

            // Resolves the term-2 table's row-count placeholders; the term-1 ones were replaced
            // earlier.
            exer = row24 + 1;
            all24.Replace("レ로카운트", exer.ToString());
            all24.Replace("レ엔드로", row24.ToString());
            all24.Replace("レ엔드콜", colend);
            
            all24.Append(gg.get_fromfile(exestring + "5tail"));


            // conn_sj1 and conn_sj2 are opened earlier and closed here with conn.
            conn.Close();
            conn_sj1.Close();
            conn_sj2.Close();

            // StreamWriter uses UTF-8 by default and overwrites any earlier file at this fixed
            // relative path. Process.Start then opens the file with the program registered for its
            // extension.
            System.IO.StreamWriter sw24 = new System.IO.StreamWriter(".\\hwp\\시수표.hwp");
            sw24.Write(all24);            
            sw24.Close();
            Process.Start(".\\hwp\\시수표.hwp");
        }



        /// <summary>
        /// Standard designer dispose: releases components when disposing, then the base form.
        /// </summary>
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
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(71, 32);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(91, 25);
            this.button1.TabIndex = 0;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.button1);
            this.Name = "Form1";
            this.Text = "Form1";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Created only in InitializeComponent, so it stays null when the form is built with the
        /// grade constructor.
        /// </summary>
        private Button button1;
    }
}
