/*
 * Deserialized form of manifest.dat: a format version, Add mapping target paths to patch hashes,
 * and Check mapping game files to expected SHA-256 hex.
 */
using System;
using System.Collections.Generic;

namespace SECE.Installer
{
    public class Manifest
    {
        public int Version { get; set; }
        public Dictionary<string, string> Add { get; set; }
        public Dictionary<string, string> Check { get; set; }
    }
}
