/*
 * Wraps DataContractJsonSerializer to convert objects to and from UTF-8 JSON. After serializing, a
 * regex with a match evaluator rewrites the serializer's date tokens into readable local-time
 * strings.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.WebPages;
using System.Text.RegularExpressions;
using System.Runtime.Serialization.Json;

public class JsonHelper
{
    public static string JsonSerializer<T>(T t)
    {
        DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
        MemoryStream ms = new MemoryStream();
        ser.WriteObject(ms, t);
        string jsonString = Encoding.UTF8.GetString(ms.ToArray());
        ms.Close();
        // Matches the escaped \/Date(ms+offset)\/ token. Group 1 captures the milliseconds and the
        // offset is discarded. A token without a '+' offset does not match and stays as the
        // serializer wrote it.
        string p = "\\\\/Date\\((\\d+)\\+\\d+\\)\\\\/";
        MatchEvaluator matchEvaluator = new MatchEvaluator(ConvertJsonDateToDateString);
        Regex reg = new Regex(p);
        jsonString = reg.Replace(jsonString, matchEvaluator);
        return jsonString;
    }

    public static T JsonDeserialize<T>(string jsonString)
    {
        DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
        MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
        T obj = (T)ser.ReadObject(ms);
        return obj;
    }

    private static string ConvertJsonDateToDateString(Match m)
    {
        string result = string.Empty;
        DateTime dt = new DateTime(1970, 1, 1);
        dt = dt.AddMilliseconds(long.Parse(m.Groups[1].Value));
        // The milliseconds count from the Unix epoch as UTC. For example, 86400000 gives
        // 1970-01-02 00:00:00 UTC, which is then shifted to the server's local zone before
        // formatting.
        dt = dt.ToLocalTime();
        result = dt.ToString("yyyy/MM/dd HH:mm:ss");
        return result;
    }
}
