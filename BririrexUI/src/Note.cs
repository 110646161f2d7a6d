using System.Drawing;

namespace Bririrex.Data
{
    /// <summary>
    /// 画像の上の位置に付けるメモ。
    /// </summary>
    public class Note
    {
        /// <summary>
        /// 名称を取得または設定します。
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 説明を取得または設定します。
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 画像上の位置を取得または設定します。
        /// </summary>
        public Point Position { get; set; }
    }
}
