/*
 * Builds each writer and reader class found by reflection in the game's assembly, encrypts one
 * sample table with each writer, then decrypts that output with each reader, and fails on the
 * first pair whose text differs.
 */
using System.Linq;
using System.Reflection;
using Xunit;

public class CipherTests
{
    /// <summary>
    /// Every class of the game that writes a table (encryptData) and every class that reads one
    /// (decryptData) share the table format: what any writer writes, any reader reads back.
    /// </summary>
    [Fact]
    public void EveryReaderReadsWhatEveryWriterWrites()
    {
        const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        // Only concrete types with a parameterless constructor count, because every writer and
        // reader is built with Activator.CreateInstance and no arguments.
        var types = typeof(SeasonManager).Assembly.GetTypes().Where(t => !t.IsAbstract && t.GetConstructor(System.Type.EmptyTypes) != null);
        var writers = types.Where(t => t.GetMethod("encryptData", any, new[] { typeof(string) }) != null).ToList();
        var readers = types.Where(t => t.GetMethod("decryptData", any, new[] { typeof(string) }) != null).ToList();
        Assert.Contains(typeof(GameSimmer), writers);
        Assert.Contains(typeof(StartGameSim), readers);
        Assert.True(writers.Count >= 11 && readers.Count >= 20, writers.Count + " writers, " + readers.Count + " readers");

        // The sample holds an XML declaration, an attribute, a newline and a non-ASCII letter, so
        // each reader must give all of these back unchanged.
        const string table = "<?xml version='1.0' encoding='UTF-8'?>\n<tblTeams><Team Name=\"Dots\">é</Team></tblTeams>";
        foreach (var writer in writers)
        {
            string written = (string)writer.GetMethod("encryptData", any, new[] { typeof(string) }).Invoke(System.Activator.CreateInstance(writer), new object[] { table });
            foreach (var reader in readers)
            {
                string read = (string)reader.GetMethod("decryptData", any, new[] { typeof(string) }).Invoke(System.Activator.CreateInstance(reader), new object[] { written });
                Assert.True(table == read, writer.Name + " -> " + reader.Name);
            }
        }
    }
}
