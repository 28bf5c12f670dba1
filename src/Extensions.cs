using System;
using System.Collections;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;

public static class Extensions
{
    public static void DelayInvoke(this MonoBehaviour behaviour, float seconds, Action action)
    {
        behaviour.StartCoroutine(Delay(seconds, action));
    }

    static IEnumerator Delay(float seconds, Action action)
    {
        yield return new WaitForSeconds(seconds);
        action();
    }

    public static string GetLocalizedString(this string term)
    {
        return LocalizationManager.GetTranslation(term);
    }

    public static void SetLocalizedTerm(this Text text, string term, string paramName = null, object paramValue = null)
    {
        var translation = term.GetLocalizedString();
        if (paramName != null) {
            translation = translation.Replace("{[" + paramName + "]}", paramValue.ToString());
        }
        text.text = translation;
    }
}
