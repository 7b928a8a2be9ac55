/*
 * Carries the token counts of one chat completion choice as a business JSON object, and Clone
 * copies them, together with the base identity fields, into a new instance.
 */
using Com.Lanmevan.MobileQL.Entities.DataModels;

namespace Com.Lanmevan.Cognitive.AICreationKit.Models
{
    /// <summary>
    /// 序列化用的数据模型。用于在非.NET环境下，得以维持该数据结构。
    /// <para>对应.NET类是<see cref="Lanmevan.AI.ChatCompletions.ChatCompletionsChoiceUsage"/></para>
    /// </summary>
    public class AIChatCompletionChoiceUsageJsonObject
        : BusinessJsonObject
    {
        /// <summary>
        /// All three counts start at zero, which is also the default for int, so a new instance
        /// reads as zero usage.
        /// </summary>
        public AIChatCompletionChoiceUsageJsonObject()
        {
            CompletionTokens = 0;
            PromptTokens = 0;
            TotalTokens = 0;
        }
        public int PromptTokens { get; set; }
        public int CompletionTokens { get; set; }
        /// <summary>
        /// Stored on its own: nothing in this class derives it from PromptTokens plus
        /// CompletionTokens, so 12 and 30 give 42 only if the caller also sets 42.
        /// </summary>
        public int TotalTokens { get; set; }

        /// <summary>
        /// This operation always returns a new instance.
        /// </summary>
        /// <returns>New instance of clone.</returns>
        public override object Clone()
            => new AIChatCompletionChoiceUsageJsonObject()
            {
                CompletionTokens = this.CompletionTokens,
                created_time = this.created_time,
                CultureName = base.CultureName,
                Id = this.Id,
                IsActive = this.IsActive,
                PromptTokens = this.PromptTokens,
                TotalTokens = this.TotalTokens
            };
    }
}
