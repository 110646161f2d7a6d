using System;
using System.Drawing;
using System.Windows.Forms;

namespace SellaTra
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        /// <param name="args">最初の引数は表示する画像のパス</param>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Without a path the window opens with no picture.
            Application.Run(new MainForm(args.Length > 0 ? Image.FromFile(args[0]) : null));
        }
    }
}
