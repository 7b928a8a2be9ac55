/*
 * Unit tests for shared entity helpers that need no UI or server: enum display labels and post
 * stages, culture switching and resource fallback, permission checks on roles and permission
 * lists, SMS code renewal timing, and deep cloning of chat sessions. Culture changes are
 * process-wide, so the test that makes them restores the previous culture in a finally block
 * before checking resources.
 */
using System.Globalization;
using Com.Lanmevan.Entities.Types;
using Com.Lanmevan.Foundation.BaseTypes.Enums;
using Com.Lanmevan.Localization;
using Com.Lanmevan.Localization.Resources;
using Com.Lanmevan.MobileQL.Entities;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.DataModels.Commons;
using Xunit;

namespace Com.Lanmevan.Tests;

public class EntitiesTests
{
    [Fact]
    public void Enum_Labels_And_Post_Stages()
    {
        Assert.Equal("每月", Period.Monthly.GetDisplayStr());
        // None and an undefined value such as 12345 both yield an empty string rather than an
        // exception.
        Assert.Equal(string.Empty, Period.None.GetDisplayStr());
        Assert.Equal(string.Empty, ((Period)12345).GetDisplayStr());
        Assert.Equal("在售", CustomerProductState.Selling.GetDisplayStr());

        // Approve belongs to the proposal stage and not the manuscript stage, Editing belongs to
        // the manuscript stage, and Unknown is not in the proposal stage.
        Assert.True(PostState.Approve.InProposalStage());
        Assert.False(PostState.Approve.InManuscriptStage());
        Assert.True(PostState.Editing.InManuscriptStage());
        Assert.False(PostState.Unknown.InProposalStage());
    }

    [Fact]
    public void Culture_And_Strings_Fall_Back_To_The_Key()
    {
        var before = CultureInfo.CurrentCulture;
        try
        {
            Assert.Equal("fr-FR", LocalizerUtility.ChangeCulture("fr-FR").Name);
            Assert.Equal("fr-FR", CultureInfo.CurrentUICulture.Name);
            // An empty culture name leaves the current culture unchanged, here fr-FR.
            Assert.Equal("fr-FR", LocalizerUtility.ChangeCulture("").Name);
            // Under fr-FR the rendered date omits the year and ends with the 24-hour time 13:05.
            var rendered = LocalizerUtility.RenderDataTimeAsString(new DateTime(2024, 5, 1, 13, 5, 0));
            Assert.DoesNotContain("2024", rendered);
            Assert.EndsWith("13:05", rendered);
        }
        finally { LocalizerUtility.ChangeCulture(before.Name); }

        // The key itself comes back, both from GetString and from the indexer.
        Assert.Equal("E10012", new ErrorCodeResource().GetString("E10012"));
        Assert.Equal("E10012", new ErrorCodeResource()["E10012"]);
        var current = CultureInfo.CurrentCulture.Name;
        // Passing a culture to GetString must not change the current culture, which is checked
        // after each such call.
        Assert.Equal("E10012", new ErrorCodeResource().GetString("E10012", "de-DE"));
        Assert.Equal(current, CultureInfo.CurrentCulture.Name);
        Assert.Equal("Welcome", new SharedResource().GetString("Welcome", "zh-Hans"));
        Assert.Equal(current, CultureInfo.CurrentCulture.Name);
        Assert.Equal("en-US", new SharedResource().GetCulture("en-US").Name);
    }

    [Fact]
    public void Permission_Checks()
    {
        // Roles come as a comma-separated list in mixed case: planner and Editor must grant
        // manuscript and article access but not publications, and a Member is not an owner while a
        // Publisher is.
        var member = new UserPermissionJsonObject { Role = "planner, Editor", MemberType = MemberType.Member };
        Assert.True(member.HasPermissionOfManuscripts());
        Assert.True(member.HasPermissionOfArticles());
        Assert.False(member.HasPermissionOfPublications());
        Assert.False(member.IsOwner());
        Assert.True(new UserPermissionJsonObject { MemberType = MemberType.Publisher }.IsOwner());
        Assert.False(new UserPermissionJsonObject().HasPermissionOfAdministrations());

        // The static checks take space-separated names in any case; a blank string grants nothing,
        // and manager alone is expected not to count as admin here.
        Assert.True(AuthorizationJsonObject.HasAnyPermissionExists("EDITOR guest"));
        Assert.False(AuthorizationJsonObject.HasAdminPermissionExists("manager"));
        Assert.False(AuthorizationJsonObject.HasAnyPermissionExists(" "));

        var auth = new AuthorizationJsonObject { PermissionList = new List<string> { "MANAGER" } };
        Assert.True(auth.HasAdminPermissionExists());
        Assert.False(auth.HasPlanningPermissionExists());
        // Setting PermissionList to null reads back as an empty list, so the checks then find no
        // permission.
        auth.PermissionList = null;
        Assert.Empty(auth.PermissionList);
        Assert.False(auth.HasAnyPermissionExists());
        // The copy constructor carries over the source's permission list.
        var copy = new AuthorizationJsonObject(new AuthorizationJsonObject { PermissionList = new List<string> { "PLANNER" } });
        Assert.True(copy.HasPlanningPermissionExists());
    }

    [Fact]
    public void SMS_Code_Renew_Resets_An_Expired_Code_And_Grows_The_Cooldown()
    {
        var code = SMSVerificationCodeDataObject.Create("+86138", SMSVerificationCodeDataObject.PURPOSE_REGISTER);
        // A new code is exactly four digits.
        Assert.Matches("^[0-9]{4}$", code.VerificationCode);

        // With both times in the past and RenewCount at 7, Renew starts over: the count goes back
        // to 0 and the expiry moves more than 19 minutes ahead.
        code.RenewCount = 7;
        code.ExpiryTime = DateTime.Now.AddMinutes(-1);
        code.RenewableTime = DateTime.Now.AddMinutes(-1);
        SMSVerificationCodeDataObject.Renew(code);
        Assert.Equal(0, code.RenewCount);
        Assert.True(code.ExpiryTime > DateTime.Now.AddMinutes(19));

        // Five more renewals inside the window raise RenewCount to 5 and put RenewableTime 600 to
        // 660 seconds ahead, so the cooldown grows with the count.
        for (int i = 0; i < 5; i++)
        {
            SMSVerificationCodeDataObject.Renew(code);
        }
        Assert.Equal(5, code.RenewCount);
        Assert.InRange((code.RenewableTime - DateTime.Now).TotalSeconds, 600, 660);

        // RenewWithVerificationCode returns null for a missing record, and for an expired record
        // even when given a code.
        Assert.Null(SMSVerificationCodeDataObject.RenewWithVerificationCode(null, "1"));
        code.ExpiryTime = code.RenewableTime = DateTime.Now.AddSeconds(-1);
        Assert.Null(SMSVerificationCodeDataObject.RenewWithVerificationCode(code, "1234"));
    }

    [Fact]
    public void Chat_Models_Clone_Deeply()
    {
        var session = new AIChatCompletionSessionJsonObject
        {
            Id = Guid.NewGuid(),
            PurposeKind = AIContentPurposeKind.Article,
            SystemRoleDefinition = "role",
            Messages = new List<AIChatCompletionMessageJsonObject>
            {
                new()
                {
                    Model = "m",
                    Request = new AIChatCompletionPromptJsonObject { Prompt = "hi" },
                    Responses = new List<AIChatCompletionChoiceJsonObject>
                    {
                        new()
                        {
                            Choices = new List<AIChatCompletionChoiceContentJsonObject> { new() { Text = "hello" } },
                            Usage = new() { TotalTokens = 7 },
                            Results = new() { new() { Category = AIContentTextDetectionCategory.Violence } }
                        },
                        null
                    }
                }
            }
        };
        // The clone must carry ids, enums, strings and nested usage and detection results.
        var copy = (AIChatCompletionSessionJsonObject)session.Clone();
        Assert.Equal(session.Id, copy.Id);
        Assert.Equal(AIContentPurposeKind.Article, copy.PurposeKind);
        Assert.Equal("role", copy.SystemRoleDefinition);
        Assert.Equal(7, copy.Messages[0].Responses[0].Usage.TotalTokens);
        Assert.Equal(AIContentTextDetectionCategory.Violence, copy.Messages[0].Responses[0].Results[0].Category);
        Assert.NotSame(session.Messages[0], copy.Messages[0]);
        // Changing the copy's prompt and choice text must leave the source untouched, which proves
        // nested objects are copied rather than shared.
        copy.Messages[0].Request.Prompt = "changed";
        copy.Messages[0].Responses[0].Choices[0].Text = "changed";
        Assert.Equal("hi", session.Messages[0].Request.Prompt);
        Assert.Equal("hello", session.Messages[0].Responses[0].Choices[0].Text);
        // The source's second response was null and must stay null in the copy.
        Assert.Null(copy.Messages[0].Responses[1]);
    }
}
