// Stands in for the speech recognizer's grammar builder (BuildList_vc9): turns the phone-book text
// (command header with lines ending in ",", a blank line, one line per contact) into the dictionary
// RecogPipe_vc9 reads: one phrase per line, followed by the grammar's own commands (cancel, the
// none-of-these phrase, redial_last_number, landline mode) that the header does not hold.
// Usage: BuildList_vc9 "<dictionary>" "<phone-book text>"
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

class BuildList
{
    static readonly string[] Commands = { "Cancel", "Nota", "redial_last_number", "Landline mode" };

    static int Main(string[] args)
    {
        List<string> phrases = new List<string>();
        foreach (string line in File.ReadAllLines(args[1]).Concat(Commands))
        {
            string phrase = line.Trim().TrimEnd(',').Trim();
            // "[number]", "[contact name]" are placeholders of the header, not phrases.
            if (phrase.Length > 0 && phrase.IndexOf('[') < 0 && !phrases.Contains(phrase))
                phrases.Add(phrase);
        }
        File.WriteAllLines(args[0], phrases);
        return 0;
    }
}
