/*
 * Enumerations shared by products, customer review, publishers, materials, notices and
 * transcoding. Most of them space their values by 10 (0, 10, 20, …), so the numeric order follows
 * the listed order and a new member can fit between two existing ones without renumbering.
 */
using System;

namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum FileFormatType
    {
        JPEG = 0,
        PNG = 1,
    }

    #region 商品相关

    /// <summary>
    /// 商品类型
    /// </summary>
    public enum CustomerProductType
    {
        /// <summary>
        /// CommonEnumExtension.GetDisplayStr labels these values, so a new member here also needs a
        /// case there.
        /// </summary>
        MainProduct = 0,
        AttachedProduct = 10
    }

    /// <summary>
    /// 商品状态
    /// </summary>
    public enum CustomerProductState
    {
        Save = 0,
        Selling = 10,
        Discontinued = 20
    }

    #endregion

    #region 客户模块

    public enum CustomerInfoState
    {
        //保存
        Save = 0,

        //审核中
        Checking = 10,

        //审核通过
        Proved = 20,

        //审核驳回
        Reject = 30,

        //已过时
        Obsolete = 40
    }

    /// <summary>
    /// Gender starts at Unspecified (0), so an unset field reads as Unspecified rather than a
    /// chosen gender.
    /// </summary>
    public enum Gender
    {
        Unspecified = 0,
        Female = 1,
        Male = 2,
        Other = 3
    }

    #endregion

    #region 发布者

    /// <summary>
    /// 发布者类型
    /// </summary>
    public enum PublisherType
    {
        System = 0,

        Agency = 10,

        Promoter = 20
    }

    #endregion

    #region 素材模块

    public enum SourceType
    {
        Agency = 0,
        System = 10,
        User = 20,
    }

    public enum MaterialState
    {
        Create = 0,
        Reject = 10,
        Finally = 20,
        Approve = 30,
    }

    /// <summary>
    /// MaterialType steps by 10 from Picture (0) to Illustration (60), across seven members.
    /// </summary>
    public enum MaterialType
    {
        Picture = 0,
        Audio = 10,
        ShortVideo = 20,
        LongVideo = 30,
        VideoCover = 40,
        Document = 50,
        Illustration = 60,
    }

    #endregion

    #region 系统通知状态

    public enum NoticeLevel
    {
        Info = 0,
        Warn = 10,
        Error = 20,
        Fatal = 30
    }

    #endregion

    #region 转码处理状态

    public enum TranscodeState
    {
        Non = 0,
        WaitForTranscoding = 10,
        TranscodingFailed = 20,
        TranscodingSucceeded = 30
    }

    #endregion
}
