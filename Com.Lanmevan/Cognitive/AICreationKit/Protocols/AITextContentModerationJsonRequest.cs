/*
 * Authorized request to moderate a piece of text: it carries the Text with its Orientation and
 * TextType, the user's NickName and ClientId, and an Additional string kept for tracing the source
 * of a problem.
 */
using System.Text.Json.Serialization;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.MobileQL.Entities.Protocols.Commons;

namespace Com.Lanmevan.Cognitive.AICreationKit.Protocols
{
    public class AITextContentModerationJsonRequest
        : AuthorizationJsonRequest
    {
        public string NickName { get; set; }
        /// <summary>
        /// 文字检测类型
        /// </summary>
        public AIContentTextDetectionOrientation Orientation { get; set; }

        public DetectingTextType TextType { get; set; }
        /// <summary>
        /// 待检测的文本
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 额外数据，用于后续定位问题源头
        /// </summary>
        public string Additional { get; set; }

        public string ClientId { get; set; }
    }
}
