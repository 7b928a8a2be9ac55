namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    /// <summary>
    /// Several numbers are shared by more than one name: 16, 17 (three names) and 21. Equal values
    /// compare equal, and ToString returns only one of the names.
    /// </summary>
    public enum HistoryState
    {

        /// <summary>
          /// 未开始
        /// </summary>
        NoProcess = 0,

        /// <summary>
        ///需要映射
        /// </summary>
        NeedMapping = 5,

        /// <summary>
        /// 成功
        /// </summary>
        Success = 10,

        /// <summary>
        /// 已删除
        /// </summary>
        UserDeleted =11,

        /// <summary>
        /// 平台屏蔽
        /// </summary>
        PlatformBanning=16,

        /// <summary>
        /// 发布失败
        /// </summary>
        Fail=20,

        /// <summary>
        /// 发布被驳回
        /// </summary>
        Unoriginal=21,

        /// <summary>
        /// Unpass 26 differs from Unoriginal 21.
        /// </summary>
        Unpass=26,

        /// <summary>
        /// 已取消
        /// </summary>
        Cancel =30,

        /// <summary>
        /// QL后台处理中
        /// </summary>
        Processing =40,

        /// <summary>
        /// AwaitingApproval 50 and CheckApprovalStatus 60 come after Processing 40.
        /// </summary>
        AwaitingApproval=50,

		CheckApprovalStatus = 60,

		/// <summary>
		/// 准备阶段
		/// </summary>
		PreparationPhase = 16,

        /// <summary>
        /// 准备阶段失败
        /// </summary>
        PreparationPhaseFailure =17,

        /// <summary>
        /// 非法历程预处理
        /// </summary>
        IllegalPostHistoryPreprocessing=17,

        /// <summary>
        /// 非法社交平台
        /// </summary>
        IllegalSocialPlatform =19,

        /// <summary>
        /// 非法工作空间
        /// </summary>
        IllegalWorkspace =21,

        /// <summary>
        /// 非法发布用户
        /// </summary>
        IllegalPublishUser=25,

        /// <summary>
        /// 非法社交平台账号
        /// </summary>
        IllegalSocialPlatformAccount=17,

        /// <summary>
        /// 非法媒体规范
        /// </summary>
        IllegalMediaNorms=49,

        /// <summary>
        /// 上传素材失败
        /// </summary>
        MaterialUploadFailed= 81,
    }
}
