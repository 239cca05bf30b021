/*
 * Lists the kinds of employment. NotSet, the zero value, means none was chosen.
 */
namespace Sparkle.Demo.Model
{
    public enum JobType
    {
        NotSet,
        Permanent,
        Temp,
        Contract,
        PartTime
    }
}
