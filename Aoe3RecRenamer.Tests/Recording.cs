using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Aoe3RecRenamer.Tests
{
    /// <summary>
    /// Writes test recordings in the game's format: "l33t", the uncompressed size, then a zlib
    /// stream of a header, the version string and the name/value entries.
    /// </summary>
    internal static class Recording
    {
        /// <summary>
        /// Each player is { name, team, clan, civ from 1 to 8 }; an empty name writes an empty
        /// slot, and a name alone ends the data after it. The game part says playerCount players.
        /// </summary>
        public static string Write(string path, string map, bool newer, int playerCount, params string[][] players)
        {
            var values = new List<object>();
            for (int i = 0; i <= 45; i++)
            {
                values.Add(i == 0 ? "Game " + map : i == 1 ? "Supremacy" : i == 2 || i == 29 ? (object)false
                    : i == 4 ? playerCount : i == 10 ? map : (object)i);
            }
            int shift = newer ? 1 : 0;
            foreach (string[] player in players)
            {
                if (player.Length == 1)
                {
                    values.Add(player[0]);
                    break;
                }
                var slot = new object[23 + shift];
                for (int i = 0; i < slot.Length; i++) { slot[i] = i; }
                slot[0] = player[0]; slot[1] = player[1]; slot[2] = player[2]; slot[4] = int.Parse(player[3]);
                slot[12] = newer ? 1500 : 40;
                slot[12 + shift] = 40; slot[13 + shift] = 55; slot[18 + shift] = "HC " + player[0]; slot[19 + shift] = "Explorer";
                values.AddRange(slot);
            }

            var data = new MemoryStream();
            var writer = new BinaryWriter(data, Encoding.Unicode);
            writer.Write(new byte[271]);
            writer.Write((newer ? "age3.exe 4.0106.0221.3285" : "age3.exe 4.0104.0108.2246").ToCharArray());
            writer.Write(new byte[38]);
            foreach (object value in values)
            {
                write_string(writer, "name");
                if (value is string) { writer.Write(9); write_string(writer, (string)value); }
                else if (value is bool) { writer.Write(5); writer.Write((bool)value); }
                else { writer.Write(1); writer.Write((int)value); }
            }
            writer.Write(0);

            using (var file = File.Create(path))
            {
                file.Write(Encoding.ASCII.GetBytes("l33t"), 0, 4);
                file.Write(BitConverter.GetBytes((int)data.Length), 0, 4);
                using (var zlib = new DeflaterOutputStream(file))
                {
                    zlib.Write(data.ToArray(), 0, (int)data.Length);
                }
            }
            return path;
        }

        private static void write_string(BinaryWriter writer, string value)
        {
            writer.Write(value.Length);
            writer.Write(value.ToCharArray());
        }
    }
}
