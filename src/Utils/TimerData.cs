/*
 * Holds a long time value together with a TimerHandle; being a struct, assignment copies both
 * fields.
 */
namespace Utils
{
    public struct TimerData
    {
        public long time;
        public TimerHandle func;
    }
}
