/*
 * Enumerations for audio output settings: file format, sample size, sample rate, bit rate, voice
 * type, speaking style and role.
 */
namespace Com.Lanmevan.Foundation.BaseTypes.Enums
{
    public enum AudioFormat
    {
        WAV = 0,
        MP3 = 1,
        PCM = 2
    }

    public enum AudioSampleBits
    {
        /// <summary>
        /// Members are ordinals, not measurements: _16Bit is 1, so casting to int does not give the
        /// bit depth.
        /// </summary>
        _8Bit = 0,
        _16Bit = 1
    }

    public enum AudioSampleRateHertz
    {
        /// <summary>
        /// Likewise, _44KHz is 5 and _48KHz is 6. Getting the rate in hertz needs an explicit
        /// mapping from each member.
        /// </summary>
        _8KHz = 0,
        _16KHz = 1,
        _22KHz = 2,
        _24KHz = 3,
        _32KHz = 4,
        _44KHz = 5,
        _48KHz = 6
    }

    public enum AudioBitRate
    {
        /// <summary>
        /// _128Kps is 6 here, an index into the list of rates rather than the rate itself.
        /// </summary>
        _16Kps = 0,
        _24Kps = 1,
        _32Kps = 2,
        _48Kps = 3,
        _64Kps = 4,
        _96Kps = 5,
        _128Kps = 6,
        _160Kps = 7,
        _192Kps = 8
    }

    public enum AudioVoiceType
    {
        Neural = 0
    }

    public enum AudioVoiceStyle
    {
        Standard = 0,
        Angry = 1,
        Cheerful = 2,
        Sad = 3,
        Excited = 4,
        Friendly = 5,
        Anxious = 6,
        Shouting = 7,
        Unfriendly = 8,
        Whispering = 9,
        Hopeful = 10,
        Gentle = 11,
        Passionate = 12,
        Tender = 13,
        Mature = 14,
        Silly = 15,
        Playful = 16,
        Coquettish = 17,
        Stern = 18,
        Vibrant = 19,
        Sharp = 20,
        Intellectual = 21,
        Soothing = 22,
        Steady = 23,
        Suspenseful = 24
    }

    public enum RolePlay
    {
        Narrator = 0,
        YoungAdultFemale = 1,
        YoungAdultMale = 2,
        OlderAdultFemale = 3,
        OlderAdultMale = 4,
        SeniorFemale = 5,
        SeniorMale = 6,
        Girl = 7,
        Boy = 8,
        Assistant = 9,
        Chat = 10,
        CustomerService = 11,
        NewsCast = 12,
        Telemarketing = 13
    }
}
