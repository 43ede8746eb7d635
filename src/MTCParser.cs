namespace VL.Lib.IO.Midi
{
    using Sanford.Multimedia.Midi;

    /// <summary>
    /// Reads MIDI time code: the eight quarter-frame messages (system common 0xF1) that carry hours,
    /// minutes, seconds, frames and the frame rate, and the full-frame sys-ex message
    /// (F0 7F dev 01 01 hr mn sc fr F7).
    /// </summary>
    public sealed class MTCParser
    {
        private static readonly double[] FrameRates = { 24, 25, 29.97, 30 };
        private readonly int[] pieces = new int[8];
        private int received;

        /// <summary>The time code in seconds.</summary>
        public double Time { get; private set; }

        /// <summary>The frame number within the second.</summary>
        public int Frames { get; private set; }

        public void ReceiveMidiMessage(IMidiMessage message)
        {
            if (message is SysCommonMessage { SysCommonType: SysCommonType.MidiTimeCode } quarterFrame)
            {
                var piece = quarterFrame.Data1 >> 4;
                pieces[piece] = quarterFrame.Data1 & 0x0F;
                received = piece == 0 ? 1 : received | 1 << piece;
                if (piece == 7 && received == 0xFF)
                    Set(pieces[7] << 4 | pieces[6], pieces[5] << 4 | pieces[4], pieces[3] << 4 | pieces[2], pieces[1] << 4 | pieces[0]);
            }
            else if (message is SysExMessage { Length: 10 } fullFrame && fullFrame[1] == 0x7F && fullFrame[3] == 0x01 && fullFrame[4] == 0x01)
            {
                Set(fullFrame[5], fullFrame[6], fullFrame[7], fullFrame[8]);
            }
        }

        /// <summary>The hour byte is 0rrhhhhh: the frame rate in bits 5 and 6, the hours below.</summary>
        private void Set(int rateAndHours, int minutes, int seconds, int frames)
        {
            var rate = FrameRates[rateAndHours >> 5 & 0x03];
            Frames = frames & 0x1F;
            Time = (rateAndHours & 0x1F) * 3600 + (minutes & 0x3F) * 60 + (seconds & 0x3F) + Frames / rate;
        }
    }
}
