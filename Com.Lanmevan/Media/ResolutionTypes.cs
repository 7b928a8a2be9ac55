using Com.Lanmevan.Foundation.BaseTypes.Enums;

namespace Com.Lanmevan.Media;

/// <summary>
/// 表示视频或图片的方向类型。
/// </summary>
public enum Orientation
{
    /// <summary>
    /// 横向，宽度大于高度。
    /// </summary>
    Landscape = 0,
    /// <summary>
    /// 纵向，高度大于宽度。
    /// </summary>
    Portrait = 1
}

/// <summary>
/// 表示视频或图片的分辨率等级。<br/>
/// 分辨率等级取视频短边长度的近似值。
/// </summary>
public enum Resolution
{
    /// <summary>
    /// Members are indexes, not pixels. The label gives the approximate short side, for example
    /// _1080p is 2 and means a short side of about 1080.
    /// </summary>
    _480p=0,

    _720p=1,

    _1080p=2,

    _2160p=3,
}
