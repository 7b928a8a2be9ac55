/*
 * Sorts a PostState into workflow stages through four extension predicates. Each predicate is a
 * switch that lists its member states one by one rather than testing a numeric range. A state
 * listed in no switch, such as Unknown, returns false from all four. A new PostState member
 * belongs to no stage until it is added to a case list here.
 */
namespace Com.Lanmevan.MobileQL.Entities;

public static class PostStateExtension
{
    /// <summary>
    /// Example: Reject (20) is in this list, so InProposalStage returns true and the other three
    /// predicates return false.
    /// </summary>
    public static bool InProposalStage(this PostState status)
    {
        switch (status)
        {
            case PostState.Save:
            case PostState.Discard:
            case PostState.PlannerDiscard:
            case PostState.Reject:
            case PostState.Finally:
            case PostState.Approve:

                return true;
            default:
                return false;
        }
    }

    public static bool InManuscriptStage(this PostState status)
    {
        switch (status)
        {
            case PostState.WaitEdit:
            case PostState.Editing:
            case PostState.EditDiscard:
            case PostState.EditReject:
            case PostState.EditFinally:
            case PostState.EditApprove:

                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Translating (120) returns true here. No state appears in two lists, so at most one predicate
    /// is true for any state.
    /// </summary>
    public static bool InTranslationStage(this PostState status)
    {
        switch (status)
        {

            case PostState.WaitTranslate:
            case PostState.Translating:
            case PostState.TranslateDiscard:
            case PostState.TranslateReject:
            case PostState.TranslateFinally:
            case PostState.TranslateApprove:

                return true;
            default:
                return false;
        }
    }

    public static bool InPublicationStage(this PostState status)
    {
        switch (status)
        {

            case PostState.WaitPublish:
            case PostState.Publishing:
            case PostState.PublishMapping:
            case PostState.PublishError:
            case PostState.PublishReachQuotaLimit:
            case PostState.PublishCompleted:

                return true;
            default:
                return false;
        }
    }
}
