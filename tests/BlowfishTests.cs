using System;
using System.IO;
using System.Linq;
using Xunit;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    public class BlowfishTests
    {
        static readonly byte[] Key = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };

        static byte[] Encrypt(byte[] plain)
        {
            var dst = new MemoryStream();
            using (var w = new BlowfishEncryptionWriter(Key, dst) { LeaveOpen = true })
                w.Write(plain, 0, plain.Length);
            return dst.ToArray();
        }

        static byte[] ReadAll(Stream s)
        {
            var dst = new MemoryStream();
            IoUtil.Copy(s, dst);
            return dst.ToArray();
        }

        [Fact]
        public void ZeroKeyZeroBlockGivesKnownAnswer()
        {
            var block = new byte[8];
            new BlowfishEncryptor(new byte[8]).Process(block, 0, block, 0, 8);
            Assert.Equal("4EF997456198DD78", BitConverter.ToString(block).Replace("-", ""));
            new BlowfishDecryptor(new byte[8]).Process(block, 0, block, 0, 8);
            Assert.Equal(new byte[8], block);
        }

        [Fact]
        public void WrittenStreamReadsBackWithZeroPadding()
        {
            // More than one reader buffer, with a short last block.
            byte[] plain = Enumerable.Range(0, 20005).Select(i => (byte) (i * 7)).ToArray();
            byte[] cipher = Encrypt(plain);
            Assert.Equal(20008, cipher.Length);
            Assert.NotEqual(plain.Take(8), cipher.Take(8));

            byte[] back = ReadAll(new BlowfishDecryptionReader(Key, new MemoryStream(cipher)));
            Assert.Equal(plain.Concat(new byte[3]), back);
        }

        [Fact]
        public void EncryptionReaderPadsLikeTheWriter()
        {
            byte[] plain = Enumerable.Range(0, 13).Select(i => (byte) i).ToArray();
            Assert.Equal(Encrypt(plain), ReadAll(new BlowfishEncryptionReader(Key, new MemoryStream(plain))));
        }
    }
}
