// Stands in for CUETools.Codecs.FLAKE.Flake of the CUETools codec library: its table of sample
// rates, indexed by the 4-bit sample-rate code of a FLAC frame header (FLAC format: 0 = take the
// rate from STREAMINFO, 1 to 11 = the fixed rates below).
namespace CUETools.Codecs.FLAKE
{
    public static class Flake
    {
        public static readonly int[] flac_samplerates = new int[]
        {
            0, 88200, 176400, 192000, 8000, 16000, 22050, 24000, 32000, 44100, 48000, 96000
        };
    }
}
