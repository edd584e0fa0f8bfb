/*
 * Asks on the console for a directory and a file name, creates an empty file at their join with
 * "/", and can then write one line of typed text into it. Each pass of the endless loop reads the
 * path, then the name, then a key. Failed checks or creation print a message and call
 * PromoList.action.taskkill(). The outer handler kills the current process on
 * FileNotFoundException.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace make_it_please_
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {

                System.Diagnostics.Process.GetProcessesByName("filecheck.exe"); //Код очень не красивый, но работает
                Console.Title = "File creator";
                // The loop has no condition; each pass handles one file, and a pass ended with Y
                // returns here for the next one.
                for (; ; )
                {
                    Console.WriteLine("Введите путь для создания файла. Важно! некоторые пути требуют права Администратора(Например путь C:\\ )");
                    Console.Write("Путь:");

                    string creatorpath = Console.ReadLine();
                    Console.WriteLine();
                    Console.WriteLine("Введите имя и тип файла");

                    string creatorfilename = Console.ReadLine();
                    // The same path string is built the same way here, at creation and at writing,
                    // so all three steps refer to one file.
                    if (System.IO.File.Exists(creatorpath + "/" + creatorfilename))
                    {
                        Console.WriteLine("Данный файл(" + creatorfilename + ") уже существует, попробуйте его удалить или перемеиновать.");
                        PromoList.action.taskkill();


                    }
                    try
                    {
                        // Create returns an open stream, and closing it right away releases the
                        // handle so WriteAllText below can open the file again.
                        System.IO.File.Create(creatorpath + "/" + creatorfilename).Close();
                    }
                    catch (DirectoryNotFoundException)
                    {
                        Console.WriteLine("Путь " + creatorpath + " не найден");
                        PromoList.action.taskkill();
                    }
                    catch (ArgumentException)
                    {
                        Console.WriteLine("В имени присутсвуют знаки( / : * < > \" |), которых не должно быть в имени");
                        PromoList.action.taskkill();
                    }
                    catch (UnauthorizedAccessException)
                    {
                        Console.WriteLine("Для создания файла по этому пути(" + creatorpath +"), требуются права администратора.");
                        PromoList.action.taskkill();
                    }
                    catch (IOException)
                    {
                        // A name or path that is too long, or another I/O error, ends the program
                        // the same way.
                        Console.WriteLine("Не удалось создать файл(" + creatorfilename + ") по этому пути(" + creatorpath + ").");
                        PromoList.action.taskkill();
                    }
                    Console.WriteLine();
                    Console.WriteLine("Желаете ли вы записать что нибудь в ваш файл? [Y(да) | N(нет, выход из приложения)]");
                    // Any key other than Y or N falls through the switch with nothing written, and
                    // the loop asks for a new path.
                    switch (Console.ReadKey().Key)
                    {
                        case ConsoleKey.Y:
                            // ReadKey echoes the pressed key on the current line, so this moves
                            // the prompt below it.
                            Console.WriteLine();
                            Console.WriteLine("Введите текст, который будет записан в файл:");
                            Console.Write("Текст:");
                            string text = Console.ReadLine();
                            // WriteAllText replaces the whole contents, so the file holds only
                            // this one line of text.
                            System.IO.File.WriteAllText(creatorpath + "/" + creatorfilename, text);
                            Console.WriteLine("Текст успешно записан!");
                            System.Threading.Thread.Sleep(3000);
                            Console.Clear();
                            break;
                        case ConsoleKey.N:
                            PromoList.action.taskkill();
                            break;
                    }
                    

                }
            }
            catch (FileNotFoundException)
            {
                // Kill ends the process at once, without returning from Main.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
    }
}
