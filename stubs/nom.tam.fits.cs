// Stand-in for nom.tam.fits, the FITS file reader library, which no package registry here serves.
// It holds only the members FitsImage and FitsPreviewCache call and reads real FITS files: the
// primary HDU's header (80-character cards in 2880-byte blocks) and its two-dimensional image,
// big-endian, for BITPIX 8, 16, 32, -32 and -64, with no BZERO/BSCALE. Axes is {NAXIS1, NAXIS2}
// (width first), the order its callers read.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace nom.tam.fits
{
    public class Fits
    {
        private const int BlockSize = 2880;
        private const int CardSize = 80;

        private readonly string path;

        public Fits(string path)
        {
            this.path = path;
        }

        /// <summary>Reads the primary HDU, header and image, and closes the file.</summary>
        public BasicHDU ReadHDU()
        {
            using (FileStream stream = new FileStream(this.path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                Header header = ReadHeader(stream);
                if (header.Cards.Count == 0 || header.Cards[0].Key != "SIMPLE")
                    throw new IOException("Not a FITS file: " + this.path);

                int bitpix = header.GetIntValue("BITPIX");
                int naxis = header.GetIntValue("NAXIS");
                int width = naxis > 0 ? header.GetIntValue("NAXIS1") : 0;
                int height = naxis > 1 ? header.GetIntValue("NAXIS2") : (naxis > 0 ? 1 : 0);
                Array[] rows = ReadRows(stream, bitpix, width, height);
                return new ImageHDU(header, new int[] { width, height }, rows);
            }
        }

        /// <summary>Closes the file; here ReadHDU has closed it already, so nothing is left open.</summary>
        public void Close()
        {
        }

        private static Header ReadHeader(Stream stream)
        {
            Header header = new Header();
            byte[] block = new byte[BlockSize];
            while (true)
            {
                ReadFully(stream, block, BlockSize);
                for (int offset = 0; offset < BlockSize; offset += CardSize)
                {
                    HeaderCard card = new HeaderCard(Encoding.ASCII.GetString(block, offset, CardSize));
                    if (card.Key == "END")
                        return header;
                    header.Cards.Add(card);
                }
            }
        }

        private static Array[] ReadRows(Stream stream, int bitpix, int width, int height)
        {
            Type type;
            switch (bitpix)
            {
                case 8: type = typeof(byte); break;
                case 16: type = typeof(short); break;
                case 32: type = typeof(int); break;
                case -32: type = typeof(float); break;
                case -64: type = typeof(double); break;
                default: throw new IOException("Unsupported BITPIX " + bitpix);
            }

            int size = Math.Abs(bitpix) / 8;
            byte[] buffer = new byte[width * size];
            Array[] rows = new Array[height];
            for (int y = 0; y < height; y++)
            {
                ReadFully(stream, buffer, buffer.Length);
                if (size > 1 && BitConverter.IsLittleEndian)
                {
                    for (int i = 0; i < buffer.Length; i += size)
                        Array.Reverse(buffer, i, size);
                }

                rows[y] = Array.CreateInstance(type, width);
                Buffer.BlockCopy(buffer, 0, rows[y], 0, buffer.Length);
            }

            return rows;
        }

        private static void ReadFully(Stream stream, byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int read = stream.Read(buffer, done, count - done);
                if (read <= 0)
                    throw new EndOfStreamException();
                done += read;
            }
        }
    }

    public class BasicHDU
    {
        private readonly int[] axes;

        internal BasicHDU(Header header, int[] axes)
        {
            this.Header = header;
            this.axes = axes;
        }

        public Header Header { get; private set; }

        public int[] Axes
        {
            get { return this.axes; }
        }

        /// <summary>DATAMAX, or 0 without it.</summary>
        public double MaximumValue
        {
            get { return this.Header.GetDoubleValue("DATAMAX"); }
        }

        /// <summary>DATAMIN, or 0 without it.</summary>
        public double MinimumValue
        {
            get { return this.Header.GetDoubleValue("DATAMIN"); }
        }
    }

    public class ImageHDU : BasicHDU
    {
        internal ImageHDU(Header header, int[] axes, Array[] rows)
            : base(header, axes)
        {
            this.Tiler = new StandardImageTiler(rows);
        }

        public StandardImageTiler Tiler { get; private set; }
    }

    public class StandardImageTiler
    {
        private readonly Array[] rows;

        internal StandardImageTiler(Array[] rows)
        {
            this.rows = rows;
        }

        /// <summary>An Array[] of NAXIS2 rows, each of NAXIS1 values of the BITPIX type.</summary>
        public object CompleteImage
        {
            get { return this.rows; }
        }
    }

    public class Header
    {
        internal readonly List<HeaderCard> Cards = new List<HeaderCard>();

        /// <summary>The first card with the key, or null.</summary>
        public HeaderCard FindCard(string key)
        {
            key = key.ToUpperInvariant();
            return this.Cards.Find(card => card.Key == key);
        }

        internal int GetIntValue(string key)
        {
            return (int)this.GetDoubleValue(key);
        }

        internal double GetDoubleValue(string key)
        {
            HeaderCard card = this.FindCard(key);
            double value;
            if (card == null || !double.TryParse(card.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return 0;
            return value;
        }
    }

    public class HeaderCard
    {
        internal HeaderCard(string card)
        {
            this.Key = card.Substring(0, 8).Trim();
            if (card.Substring(8, 2) != "= ")
                return;

            string text = card.Substring(10).Trim();
            if (text.StartsWith("'"))
            {
                // A quoted string; '' stands for one quote, trailing blanks are not part of it.
                StringBuilder value = new StringBuilder();
                for (int i = 1; i < text.Length; i++)
                {
                    if (text[i] == '\'')
                    {
                        if (i + 1 < text.Length && text[i + 1] == '\'')
                            i++;
                        else
                            break;
                    }

                    value.Append(text[i]);
                }

                this.Value = value.ToString().TrimEnd();
            }
            else
            {
                int slash = text.IndexOf('/');
                this.Value = (slash < 0 ? text : text.Substring(0, slash)).Trim();
            }
        }

        public string Key { get; private set; }

        /// <summary>The bare value text, or null for a card without one.</summary>
        public string Value { get; private set; }
    }
}
