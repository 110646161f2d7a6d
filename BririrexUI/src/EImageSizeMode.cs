namespace Bririrex.Data
{
    /// <summary>
    /// HTML に出力する画像の大きさの指定方法。
    /// </summary>
    public enum EImageSizeMode
    {
        /// <summary>
        /// タイル
        /// </summary>
        Tile,

        /// <summary>
        /// パーセント
        /// </summary>
        Percent,
    }
}
