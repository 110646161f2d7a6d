using System.Collections.Generic;
using System.Drawing;

namespace Bririrex.Data
{
    /// <summary>
    /// 画像とその上に付けたメモの一覧。
    /// </summary>
    public class NotedData
    {
        /// <summary>
        /// NotedData クラスを初期化します。
        /// </summary>
        public NotedData()
        {
            Notes = new List<Note>();
        }

        /// <summary>
        /// メモの一覧を取得します。
        /// </summary>
        public List<Note> Notes { get; private set; }

        /// <summary>
        /// 画像を取得または設定します。画像が無いときは null です。
        /// </summary>
        public Image Image { get; set; }
    }
}
