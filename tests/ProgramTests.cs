/*
 * Runs the built console program end to end, sending each test's input as one string and checking
 * both what it printed and the files left in a temporary folder. Each input is a folder path, a
 * file name and a key. Run starts the program, waits for it and returns its output. Error and
 * existing-file tests also check that the choice prompt ("Желаете") never appears.
 */
using System.Diagnostics;
using Xunit;

namespace make_it_please_.Tests
{
    // Console.ReadKey throws on redirected input, so the built program runs in a pseudo-terminal
    // made by script(1); the whole input goes in at once and the test reads what it printed.
    public class ProgramTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own empty folder.
        /// </summary>
        readonly string dir = Directory.CreateTempSubdirectory().FullName;

        static string Run(string input)
        {
            // Passing /dev/null as script's log file keeps it from writing a typescript into the
            // working folder.
            var start = new ProcessStartInfo("script", new[] { "-qec", "dotnet make_it_please_.dll", "/dev/null" })
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using var program = Process.Start(start)!;
            program.StandardInput.Write(input);
            // Closing the input means a read past the given keys hits end of input instead of
            // waiting.
            program.StandardInput.Close();
            // Reading starts before the wait so that a full output pipe cannot block the program
            // and stall WaitForExit.
            var output = program.StandardOutput.ReadToEndAsync();
            bool ended = program.WaitForExit(30000);
            if (!ended)
                program.Kill(true);
            Assert.True(ended, "the program did not end");
            return output.Result;
        }

        [Fact]
        public void CreatesTheFileAndEndsOnN()
        {
            string output = Run(dir + "\na.txt\nN");

            Assert.Equal("", File.ReadAllText(Path.Combine(dir, "a.txt")));
            Assert.Contains("[Y(да) | N(нет, выход из приложения)]", output);
        }

        [Fact]
        public void AnotherKeyStartsOver()
        {
            // The key x is neither Y nor N, so the path prompt comes back; n prompts split the
            // output into n+1 parts.
            string output = Run(dir + "\na.txt\nx" + dir + "\nb.txt\nN");

            Assert.True(File.Exists(Path.Combine(dir, "a.txt")));
            Assert.True(File.Exists(Path.Combine(dir, "b.txt")));
            Assert.Equal(2, output.Split("Путь:").Length - 1);
        }

        [Fact]
        public void YWritesTheLineAndStartsOver()
        {
            // After Y, the rest of the line is the text written to a.txt.
            string output = Run(dir + "\na.txt\nYhello world\n" + dir + "\nb.txt\nN");

            Assert.Equal("hello world", File.ReadAllText(Path.Combine(dir, "a.txt")));
            Assert.Contains("Текст успешно записан!", output);
            Assert.True(File.Exists(Path.Combine(dir, "b.txt")));
        }

        [Fact]
        public void RefusesAnExistingFile()
        {
            File.WriteAllText(Path.Combine(dir, "a.txt"), "keep");

            string output = Run(dir + "\na.txt\n");

            Assert.Contains("Данный файл(a.txt) уже существует", output);
            Assert.DoesNotContain("Желаете", output);
            Assert.Equal("keep", File.ReadAllText(Path.Combine(dir, "a.txt")));
        }

        [Theory]
        [InlineData("/missing", "a.txt", "Путь {0}/missing не найден")]
        [InlineData("", "", "Для создания файла по этому пути({0}), требуются права администратора.")]
        public void ErrorsEndTheProgram(string folder, string name, string message)
        {
            string output = Run(dir + folder + "\n" + name + "\n");

            Assert.Contains(string.Format(message, dir), output);
            Assert.DoesNotContain("Желаете", output);
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }

        [Fact]
        public void ATooLongNameEndsTheProgram()
        {
            // A 300-character name is longer than common file systems allow, so creating the file
            // fails.
            string output = Run(dir + "\n" + new string('a', 300) + "\n");

            Assert.Contains("Не удалось создать файл(", output);
            Assert.DoesNotContain("Желаете", output);
        }
    }
}
