namespace Com.Lanmevan.MobileQL.Entities
{
    /// <summary>
    /// 文档的状态，文档在阶段推进时，状态也会相应的改变。
    /// </summary>
    public enum PostState
    {
        /// <summary>
        /// 错误
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// 保存了，待审核
        /// </summary>
        Save =0,

        /// <summary>
        /// 已撤销
        /// </summary>
        Discard =10,

        /// <summary>
        /// 策划方已撤销
        /// </summary>
        PlannerDiscard =15,

        /// <summary>
        /// 被打回
        /// </summary>
        Reject=20,

        /// <summary>
        /// 已归档
        /// </summary>
        Finally =30,

        /// <summary>
        /// 已通过
        /// </summary>
        Approve =40,

        /// <summary>
        /// 待修改： 原【发布中】
        /// </summary>
        WaitEdit =50,

        /// <summary>
        /// 修改中
        /// </summary>
        Editing = 60,

        /// <summary>
        /// 修改阶段的已撤销 
        /// </summary>
        EditDiscard =70,

        /// <summary>
        /// 修改阶段被打回
        /// </summary>
        EditReject =80,

        /// <summary>
        /// 修改阶段已归档
        /// </summary>
        EditFinally =90,

        /// <summary>
        /// 修改阶段已通过
        /// </summary>
        EditApprove =100,

        /// <summary>
        /// 待翻译： （原【待修改 -> 已发布】）
        /// </summary>
        WaitTranslate =110,
        /// <summary>
        /// 翻译中：没有翻译节点需配置
        /// </summary>
        Translating = 120,
        /// <summary>
        /// 已撤销
        /// </summary>
        TranslateDiscard = 130,
        /// <summary>
        /// 被撤回
        /// </summary>
        TranslateReject=140,
        /// <summary>
        /// 已归档
        /// </summary>
        TranslateFinally=150,
        /// <summary>
        /// 已通过
        /// </summary>
        TranslateApprove=160,

        /// <summary>
        /// 待第三方确认
        /// </summary>
        WaitThirdVerify =170,
        /// <summary>
        /// 三方被撤回
        /// </summary>
        ThirdVerifyReject = 180,
        /// <summary>
        /// 三方已通过
        /// </summary>
        ThirdVerifyApprove = 190,


        /// <summary>
        /// 待发布： 发布节点配置文稿状态
        /// </summary>
        WaitPublish = 200,

        /// <summary>
        /// 发布中： 不用配置
        /// </summary>
        Publishing = 210,
        /// <summary>
        /// 映射中： 不用配置
        /// </summary>
        PublishMapping = 220,

        /// <summary>
        /// 历程已完成但未结束，且在申请撤销处理中产生的历程错误 
        /// </summary>
        PublishError = 230,

        /// <summary>
        /// 该渠道的配额用完了
        /// </summary>
        PublishReachQuotaLimit=231,

        /// <summary>
        /// 向平台上传文档素材/附件时出错
        /// </summary>
        PublishUploadToPlatformFailed = 232,

        /// <summary>
        /// 向文档网关上传内部附件时出错
        /// </summary>
        PublishUploadToGatewayFailed = 233,

        /// <summary>
        /// 平台没有这功能。
        /// </summary>
        PublishUnrequired =239,

        /// <summary>
        /// 发布完成。此为历程终结状态。
        /// </summary>
        PublishCompleted=240
    }
}
