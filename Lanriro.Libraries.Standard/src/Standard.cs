/*
 * Keeps an in-memory log, along with two small helpers. Logger needs at least one LogType
 * registered in its LogTypeDictionary before Logging accepts messages. Each message is stamped
 * with the current local time and appended to a LogMessageList, and the oldest is dropped once the
 * store holds Capacity times the number of types. Reading goes through GetShowLines, which formats
 * every stored message with the given format, drops empty lines and keeps only the newest Capacity
 * lines; GetLines slices that window and GetText joins it. Counter clamps a value between zero and
 * Maximum with full and empty flags, and AlarmWatch is a Stopwatch that reports once a threshold
 * has elapsed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
namespace Lanriro.Libraries.Standard
{
public class LogType
{
private int lev;
private string txt;
private bool vsb;
public LogType(int level, string text, bool visible)
{
lev = level;
txt = text;
vsb = visible;
}
public LogType(int level, string text)
{
lev = level;
txt = text;
vsb = true;
}
public LogType(string text, bool visible)
{
lev = 0;
txt = text;
vsb = visible;
}
public LogType(string text)
{
lev = 0;
txt = text;
vsb = true;
}
public int Level
{
get
{
return lev;
}
set
{
lev = value;
}
}
public string Text
{
get
{
return txt;
}
set
{
txt = value;
}
}
public bool Visible
{
get
{
return vsb;
}
set
{
vsb = value;
}
}
}
}
namespace Lanriro.Libraries.Standard
{
public class LogTypeDictionary
{
private Dictionary<string, LogType> items;
public LogTypeDictionary()
{
items = new Dictionary<string, LogType>();
}
public LogType this[string key]
{
get
{
return items[key];
}
set
{
items[key] = value;
}
}
public int Count
{
get
{
return items.Count;
}
}
public void Clear()
{
items.Clear();
}
public void Add(string text, bool visible)
{
LogType logType = new LogType(text, visible);
Add(logType);
}
public void Add(string text)
{
LogType logType = new LogType(text);
Add(logType);
}
/// <summary>
/// Entries are keyed by Text, so adding a second type with the same text throws from
/// Dictionary.Add, and changing a stored LogType's Text later leaves it under its old key.
/// </summary>
public void Add(LogType item)
{
items.Add(item.Text, item);
}
public void Remove(string text)
{
items.Remove(text);
}
public void Remove(LogType item)
{
items.Remove(item.Text);
}
// A type that is not registered (never added, or removed since) is visible, as a type added without
// a visibility is.
public bool IsVisible(string text)
{
LogType item;
return !items.TryGetValue(text, out item) || item.Visible;
}
}
}
namespace Lanriro.Libraries.Standard
{
public class LogMessage
{
/// <summary>
/// Holds a boxed DateTime taken at construction; the setter accepts any value type, so readers must
/// cast it back.
/// </summary>
private ValueType dat;
private string typ;
private string txt;
public LogMessage(string type, string text)
{
DateTime now = DateTime.Now;
dat = now;
typ = type;
txt = text;
}
public ValueType CreateDateTime
{
get
{
return dat;
}
set
{
dat = value;
}
}
public string Type
{
get
{
return typ;
}
set
{
typ = value;
}
}
public string Text
{
get
{
return txt;
}
set
{
txt = value;
}
}
}
}
namespace Lanriro.Libraries.Standard
{
public class LogMessageList
{
private List<LogMessage> items;
public LogMessageList()
{
items = new List<LogMessage>();
}
public LogMessage this[int index]
{
get
{
return items[index];
}
set
{
items[index] = value;
}
}
public int Capacity
{
set
{
items.Capacity = value;
}
get
{
return items.Capacity;
}
}
public int Count
{
get
{
return items.Count;
}
}
public void Clear()
{
items.Clear();
}
public void Add(string type, string text)
{
LogMessage item = new LogMessage(type, text);
Add(item);
}
public void Add(LogMessage item)
{
items.Add(item);
}
/// <summary>
/// Removes the instance at index through List.Remove, which takes its first reference-equal
/// occurrence.
/// </summary>
public void Remove(int index)
{
Remove(items[index]);
}
public void Remove(string type, string text)
{
// Removes the first stored message with the same type and text.
Remove(items.Find(message => message.Type == type && message.Text == text));
}
public void Remove(LogMessage item)
{
items.Remove(item);
}
public LogMessage Find(string type)
{
foreach (var message in items)
{
if (type == message.Type)
 return message;
}
return null;
}
public LogMessage FindLast(string type)
{
// Scans from the newest message backwards, so the most recent message of the type is returned;
// null when none matches.
int index = items.Count - 1;
while (index >= 0)
{
if (type == items[index].Type)
 return items[index];
--index;
}
return null;
}
public bool Exists(string type)
{
foreach (var message in items)
{
if (type == message.Type)
 return true;
}
return false;
}
}
}
namespace Lanriro.Libraries.Standard
{
public partial class Logger
{
private LogTypeDictionary typs;
private LogMessageList mess;
private string fmt;
private int upcnt;
private bool rtt;
/// <summary>
/// Limits both the number of lines GetLines can return and, multiplied by the number of types, the
/// number of stored messages.
/// </summary>
private int capa;
public Logger()
{
typs = new LogTypeDictionary();
mess = new LogMessageList();
fmt = "HH:mm:ss.fff # <'type'> 'message'";
rtt = true;
capa = 100;
}
public LogTypeDictionary Types
{
get
{
return typs;
}
set
{
typs = value;
}
}
public LogMessageList Messages
{
get
{
return mess;
}
set
{
mess = value;
}
}
public int Count
{
get
{
return GetCount();
}
}
public string Format
{
get
{
return fmt;
}
set
{
fmt = value;
}
}
public int Capacity
{
get
{
return capa;
}
set
{
capa = value;
}
}
public string Text
{
get
{
return GetText();
}
}
public bool IsRotate
{
get
{
return rtt;
}
set
{
rtt = value;
}
}
/// <summary>
/// Counts visible messages from the newest back and stops at Capacity; with 250 visible messages
/// and Capacity 100 the result is 100, and hidden types are not counted.
/// </summary>
private int GetCount()
{
int index;
var count = 0;
index = mess.Count - 1;
while (index >= 0)
{
if (typs.IsVisible(mess[index].Type))
 count = count + 1;
if (count >= capa) break;
--index;
}
return count;
}
private string[] GetShowLines(string format)
{
int shown, skipped, index;
string[] lines;
string line = null;
line = null;
lines = null;
// Sized for every message because each could produce a line; shown is the next free slot.
var allLines = new string[mess.Count];
shown = 0;
skipped = 0;
index = 0;
while (index < mess.Count)
{
line = GetLine(format, mess[index]);
if (!string.IsNullOrEmpty(line))
{
allLines[shown] = line;
shown = shown + 1;
// Once shown passes Capacity, skipped grows with it. With 130 non-empty lines and Capacity 100 it
// ends at 30, so the copy below starts at 30 and keeps the newest 100.
if (shown > capa)
 skipped = skipped + 1;
}
++index;
}
string[] result;
// When no message gives a non-empty line the result is null rather than an empty array, and
// GetLines passes that on.
if (shown == 0)
 result = null;
else
{
lines = new string[shown - skipped];
Array.Copy(allLines, skipped, lines, 0, lines.Length);
result = lines;
}
return result;
}
public void Clear()
{
mess.Clear();
}
public void Logging(string type, string text)
{
// The message's own type is not checked against the registry; only an empty registry is rejected.
if (typs.Count <= 0)
 throw new InvalidOperationException("ログの種類が一つも登録されていません。");
// The store limit scales with the number of types: Capacity 100 with 3 types keeps up to 300
// messages. When the store is full and IsRotate is false the new message is silently dropped;
// otherwise the oldest, at index 0, goes first.
var limit = capa * typs.Count;
if (mess.Count >= limit)
{
if (!rtt)
 return;
mess.Remove(0);
mess.Add(type, text);
}
else
{
mess.Add(type, text);
}
}
public string GetLine(int index)
{
return GetLine(fmt, mess[index]);
}
public string GetLine(LogMessage item)
{
return GetLine(fmt, item);
}
public string GetLine(string format, int index)
{
return GetLine(format, mess[index]);
}
public string[] GetLines()
{
return GetLines(fmt, 0, mess.Count);
}
public string[] GetLines(int index, int count)
{
return GetLines(fmt, index, count);
}
public string[] GetLines(string format)
{
return GetLines(format, 0, mess.Count);
}
/// <summary>
/// index and count address the visible window from GetShowLines, not Messages; the shorter
/// overloads pass Messages.Count as count, which is never smaller than that window, so they take
/// all of it.
/// </summary>
public string[] GetLines(string format, int index, int count)
{
int position;
string[] showLines = null;
int target;
string[] result;
string[] lines = null;
showLines = GetShowLines(format);
// Argument checks run only when there are lines, so an empty log returns null even for negative
// arguments.
if (showLines != null)
{
if (index < 0)
 throw new ArgumentOutOfRangeException("index", "指定した引数は、負の値で有効ではありません。");
if (count < 0)
 throw new ArgumentOutOfRangeException("count", "指定した引数は、負の値で有効ではありません。");
var available = showLines.Length - index;
target = 0;
result = null;
if (available > 0)
{
if (available > count)
 available = count;
var end = available + index;
lines = new string[available];
position = index;
while (position < end)
{
lines[target] = showLines[position];
target = target + 1;
++position;
}
result = lines;
}
}
else
 result = null;
return result;
}
public string GetText()
{
return GetText(fmt, 0, mess.Count);
}
public string GetText(int index, int count)
{
return GetText(fmt, index, count);
}
public string GetText(string format)
{
return GetText(format, 0, mess.Count);
}
public string GetText(string format, int index, int count)
{
string text = null;
int position;
string[] lines = null;
// Starts empty so that a null from GetLines yields an empty string; every line, the last included,
// ends with Environment.NewLine.
text = "";
lines = GetLines(format, index, count);
string result;
if (lines != null)
{
position = 0;
while (position < lines.Length)
{
text = text + lines[position] + Environment.NewLine;
++position;
}
result = text;
}
else
 result = text;
return result;
}
}
}
namespace Lanriro.Libraries.Standard
{
public class Counter
{
private int val;
private int max;
private bool full;
private bool empty;
public Counter()
{
val = 0;
max = 0;
full = false;
empty = true;
}
/// <summary>
/// Setting Maximum or Value does not update IsFull or IsEmpty; only Clear, Increment and Decrement
/// do.
/// </summary>
public int Maximum
{
get
{
return max;
}
set
{
max = value;
}
}
public int Value
{
get
{
return val;
}
set
{
val = value;
}
}
public bool IsFull
{
get
{
return full;
}
}
public bool IsEmpty
{
get
{
return empty;
}
}
public void Clear()
{
val = 0;
full = false;
empty = true;
}
/// <summary>
/// With Maximum 3 the third increment sets full and later ones keep the value at 3; below the limit
/// only empty is cleared and full keeps its previous state.
/// </summary>
public void Increment()
{
val = val + 1;
// With Maximum at 0 or below, one increment pins the value to Maximum and sets full; empty then
// follows the pinned value.
if (val >= max)
{
val = max;
full = true;
empty = val <= 0;
}
else
 empty = false;
}
public void Decrement()
{
val = val - 1;
// Below one the value is pinned to 0 and marked empty; full is then true only when Maximum is 0 or
// less.
if (val <= 0)
{
val = 0;
empty = true;
full = val >= max;
}
else
 full = false;
}
}
}
namespace Lanriro.Libraries.Standard
{
public class AlarmWatch : Stopwatch
{
private long alms;
public AlarmWatch()
{
alms = 0L;
}
public long AlarmMilliseconds
{
get
{
return alms;
}
set
{
alms = value;
}
}
/// <summary>
/// With the default threshold of 0 this is true at once, even before Start.
/// </summary>
public bool IsAlarm()
{
return ElapsedMilliseconds >= alms;
}
}
}
