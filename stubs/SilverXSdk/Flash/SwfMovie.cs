// Stand-in for the vendor's converter library: reads the SWF file header only.
using System.IO;
using System.IO.Compression;

namespace SilverXSdk.Flash
{
    /// <summary>
    /// The header of a Flash movie: frame size in pixels, frame rate and frame count.
    /// </summary>
    public class SwfMovie
    {
        public double Width { get; private set; }
        public double Height { get; private set; }
        public double FrameRate { get; private set; }
        public int FrameCount { get; private set; }

        /// <summary>
        /// Reads the header of an uncompressed (FWS) or zlib-compressed (CWS) movie. The stand-in
        /// reads the header alone, whatever headerOnly says.
        /// </summary>
        public static SwfMovie FromStream(Stream stream, bool headerOnly)
        {
            var reader = new BinaryReader(stream);
            string signature = new string(reader.ReadChars(3));
            reader.ReadByte();   // version
            reader.ReadUInt32(); // file length
            if (signature == "CWS")
            {
                reader.ReadBytes(2); // zlib header before the deflate data
                reader = new BinaryReader(new DeflateStream(stream, CompressionMode.Decompress));
            }
            else if (signature != "FWS")
            {
                throw new InvalidDataException("Not a Flash movie: the signature is '" + signature + "'.");
            }

            // Frame RECT in twips: 5 bits giving the field size, then Xmin, Xmax, Ymin, Ymax.
            int bitCount = 0, bits = 0;
            System.Func<int, int> readBits = count =>
            {
                int value = 0;
                for (int i = 0; i < count; i++)
                {
                    if (bitCount == 0)
                    {
                        bits = reader.ReadByte();
                        bitCount = 8;
                    }
                    bitCount--;
                    value = (value << 1) | ((bits >> bitCount) & 1);
                }
                return value;
            };
            int size = readBits(5);
            System.Func<int> readSigned = () => size == 0 ? 0 : (readBits(size) << (32 - size)) >> (32 - size);
            int xMin = readSigned(), xMax = readSigned(), yMin = readSigned(), yMax = readSigned();

            var movie = new SwfMovie();
            movie.Width = (xMax - xMin) / 20.0;
            movie.Height = (yMax - yMin) / 20.0;
            movie.FrameRate = reader.ReadUInt16() / 256.0;
            movie.FrameCount = reader.ReadUInt16();
            return movie;
        }
    }
}
