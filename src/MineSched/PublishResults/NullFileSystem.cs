/*
 * File system that reports it cannot write; every other member throws NotImplementedException, so
 * any caller that reaches one of them fails at once.
 */
using System;
using System.IO;
using System.Text;

namespace MineSched.PublishResults {
    public class NullFileSystem : ISimpleFileSystem {
        public bool FileExists(string filename) {
            throw new NotImplementedException();
        }

        public TextReader GetTextReader(string filename, Encoding encoding) {
            throw new NotImplementedException();
        }

        public bool CanWrite() {
            // The only member that returns normally; checking it before other calls avoids the
            // exceptions.
            return false;
        }

        public TextWriter GetTextWriter(string path, TextWriterMode mode, Encoding encoding) {
            throw new NotImplementedException();
        }

        public BinaryReader GetBinaryReader(string blocksFilePath, Encoding encoding) {
            throw new NotImplementedException();
        }

        public string GetAbsolutePath(string fileName) {
            throw new NotImplementedException();
        }
    }
}
