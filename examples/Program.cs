/*
 * Runs the updater once, printing each progress report and answering true so the update goes on,
 * then prints the resulting IDs. It then opens the maintenance and T&C pages through one
 * CCLWrapper and prints each result, disposing every wrapper and error in its using block.
 */
using System;
using AUForCWDC8;
using CCLForCWDC8;

// Updates the components through AUWrapper, then opens both pages through CCLWrapper.
internal static class Program
{
    private static void Main()
    {
        using (AUWrapper updater = new AUWrapper())
        using (AUError error = updater.UpdateComponents((type, progress, id, num, count, done, total) =>
        {
            Console.WriteLine("{0} {1} {2}% ({3}/{4}, {5}/{6} bytes)", type, id, progress, num, count, done, total);
            return true;
        }))
        {
            Console.WriteLine("update: {0} {1}", error.ComponentID, error.ErrorID);
        }

        using (CCLWrapper ccl = new CCLWrapper())
        {
            using (CCLError error = ccl.OpenMaintenancePage())
            {
                Console.WriteLine("maintenance page: {0} {1}", error.ComponentID, error.ErrorID);
            }
            using (CCLError error = ccl.OpenTandcPage())
            {
                Console.WriteLine("T&C page: {0} {1}", error.ComponentID, error.ErrorID);
            }
        }
    }
}
