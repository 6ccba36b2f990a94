/*
 * Runs a fuzzy controller loaded from a text file on fixed sensor readings and prints the two
 * velocity values, either through a FuzzyEngine directly or through the object its Generate call
 * returns. Each method fills one dictionary with three sensor inputs and a second with the
 * velocity keys at zero, passes both to Control, then prints the second. Compare times both paths
 * over the same input sweep and prints the relative gain. Any exception, including one from
 * loading the file, is caught and its message printed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace FuzzScript
{
    class FuzzScriptTestRoutines
    {
        public void ExecuteSystem()
        {
            Dictionary<string, Double> argument1 = new Dictionary<string, Double>();
            Dictionary<string, Double> argument2 = new Dictionary<string, Double>();

            try
            {
                Console.WriteLine("Executing System\n");
                // The path is relative to the working directory, two levels up, and uses Windows
                // separators.
                FuzzyEngine core = new FuzzyEngine(@"..\..\System1.txt");

                argument1.Add("SENSORRIGHT", 10);
                argument1.Add("SENSORMIDDLE", 200);
                argument1.Add("SENSORLEFT", 200);
                // The outputs start at zero, and this same dictionary is read after Control, so
                // its printed entries are whatever Control leaves in it.
                argument2.Add("VELOCITYLINEAR", 0);
                argument2.Add("VELOCITYANGULAR", 0);

                core.Control(argument1, argument2);
                foreach (var key_value in argument2)
                {
                    Console.WriteLine(key_value.Key + "----->" + key_value.Value.ToString());
                }
                Console.WriteLine("---------------------------------------------------\n\n");
            }
            catch (Exception ex)
            {
                Console.WriteLine("\nUnable to execute system");
                Console.WriteLine(ex.Message);
            }


        }

        public void ExecuteOptimized()
        {
            Dictionary<string, Double> argument1 = new Dictionary<string, Double>();
            Dictionary<string, Double> argument2 = new Dictionary<string, Double>();

            try
            {
                Console.WriteLine("Executing Optimized System\n");
                FuzzyEngine core = new FuzzyEngine(@"..\..\System1.txt");
                // Generate is called once after loading, and its result, not core, runs the inputs
                // below.
                var temp = core.Generate();

                argument1.Add("SENSORRIGHT", 10);
                argument1.Add("SENSORMIDDLE", 200);
                argument1.Add("SENSORLEFT", 200);
                argument2.Add("VELOCITYLINEAR", 0);
                argument2.Add("VELOCITYANGULAR", 0);

                temp.Control(argument1, argument2);
                foreach (var key_value in argument2)
                {
                    Console.WriteLine(key_value.Key + "----->" + key_value.Value.ToString());
                }
                Console.WriteLine("---------------------------------------------------\n\n");
            }
            catch (Exception ex)
            {
                Console.WriteLine("\nUnable to execute system");
                Console.WriteLine(ex.Message);
            }


        }

        public void Compare()
        {
            Dictionary<string, Double> argument1 = new Dictionary<string, Double>();
            Dictionary<string, Double> argument2 = new Dictionary<string, Double>();

            try
            {
                var core = new FuzzyEngine(@"..\..\System1.txt");
                var core2 = core.Generate();

                argument1.Add("SENSORRIGHT", 10);
                argument1.Add("SENSORMIDDLE", 200);
                argument1.Add("SENSORLEFT", 200);
                argument2.Add("VELOCITYLINEAR", 0);
                argument2.Add("VELOCITYANGULAR", 0);
                // StartNew already starts the watch, so the first Start does nothing and run 0
                // also counts the time since StartNew; the i > 5 check drops that run anyway.
                Stopwatch sw = Stopwatch.StartNew();
                Double t1 = 0;
                for (int i = 0; i < 80; i++)
                {
                    // Only the right sensor varies, from 0 to 79, while the middle and left stay
                    // at 200.
                    argument1["SENSORRIGHT"] = i;
                    sw.Start();
                    core.Control(argument1, argument2);
                    sw.Stop();
                    // Runs 0 to 5 are left out, so each total sums 74 calls measured in Stopwatch
                    // ticks.
                    if (i > 5)
                        t1 += sw.ElapsedTicks;
                    // Reset clears the count so the next ElapsedTicks covers one call only.
                    sw.Reset();
                }
                Console.WriteLine("----->" + t1.ToString());
                foreach (var key_value in argument2)
                {
                    Console.WriteLine(key_value.Key + "----->" + key_value.Value.ToString());
                }

                {
                    Double t2 = 0;
                    for (int i = 0; i < 80; i++)
                    {
                        argument1["SENSORRIGHT"] = i;
                        sw.Start();
                        // argument2 still holds the outputs from the last run of core when this
                        // loop starts.
                        core2.Control(argument1, argument2);
                        sw.Stop();
                        if (i > 5)
                            t2 += sw.ElapsedTicks;
                        sw.Reset();
                    }
                    Console.WriteLine("----->" + t2.ToString());
                    foreach (var key_value in argument2)
                    {
                        Console.WriteLine(key_value.Key + "----->" + key_value.Value.ToString());
                    }
                    // Gain is the fraction of time saved: t1 = 1000 and t2 = 600 give 1 - 0.6 =
                    // 0.4, and a negative value means the second path was slower.
                    Console.WriteLine("\n\nGain ----->" + (1 - (Double)t2 / t1));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("\nUnable to execute system");
                Console.WriteLine(ex.Message);
            }


        }


    }
}
