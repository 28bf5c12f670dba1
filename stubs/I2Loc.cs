// Stand-in for the I2 Localization plug-in: "Term=English text" lines in the game's terms file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace I2.Loc;

public static class LocalizationManager
{
    static Dictionary<string, string> terms = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Localization.txt"))
        .Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);

    public static string GetTranslation(string term) => terms.GetValueOrDefault(term);
}
