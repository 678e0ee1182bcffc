using System;
using System.Collections.Generic;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Any exception during startup or inside the message loop is only written to the
            // console before the application exits.
            try
            {
                // Launcher ФкЕхИІ ШЎРЮ
                if (false == LauncherConfirm() )
                {
                    // Calling Exit before Run starts no message loop, so the return that follows
                    // is what actually ends Main.
                    Application.Exit();
                    return;
                }

                // Microsoft АјНФ ЙЎМ­ КАРЛ КЮЗЁЕхИГДЯДй.
                Application.EnableVisualStyles();
                // This must run before the first window is created, or WinForms throws.
                Application.SetCompatibleTextRenderingDefault(false);

                // ЧСЗЮБзЗЅ СОЗс НУ Ш­ИщРЬ ГВДТ ЙЎСІ ЧиАсРЛ РЇЧи ExitРЬКЅЦЎИІ ЕюЗЯЧбДй.
                Application.ApplicationExit += new EventHandler(OnApplication_ApplicationExit);
                // МЊДсРЧ HttpRequest Queue ЛчПы
                wsCHttpRequestQueue.InitializeQueue();
                // 지난 XML 로그를 압축 백업한다.
                new CCompressJob().StartCompress();


                // Blocks until the main form closes; the queue set up just before has to stay
                // alive for this whole time.
                Application.Run(new MainForm());
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Program.Main : \r\n{0}", e.StackTrace);

                Application.Exit();
            }
        }


        /// <summary>
        /// Always returns true as written, so startup never stops here.
        /// </summary>
        static private bool LauncherConfirm()
        {
            bool bCorrect = true;

            return bCorrect;
        }

        static private void OnApplication_ApplicationExit(object sender, EventArgs e)
        {
            // Memo : ЧСЗЮБзЗЅ Exit НУ ЛчПыЕШ ЙіЦл И№ЕЮ ЧиСІ.
            System.Console.WriteLine("OnApplication_ApplicationExit");

            // Runs on ApplicationExit, so the queue is finalized only when the message loop ends
            // through the normal exit path.
            miroLio.wsCHttpRequestQueue.FinalizeQueue();
        }
    }
}
