/*
 * Validity: None (0) by default, then Effective (10) or Ineffective (20).
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum Validity
    {
        None = 0,
        Effective = 10,
        Ineffective = 20
    }
}
