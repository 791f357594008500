using System;
using System.Text.RegularExpressions;
namespace Lanriro.Libraries.Standard
{
public partial class Logger
{
public string GetLine(string format, LogMessage item)
{
string line = null;
// A message whose type is not visible gives no line, so GetShowLines drops it.
if (!typs.IsVisible(item.Type))
 return line;
DateTime date = (DateTime)item.CreateDateTime;
line = "";
// 'type' and 'message' stand for the message's type and text; the rest is a date and time format.
foreach (var part in Regex.Split(format, "('type'|'message')"))
{
if (part == "'type'")
 line = line + item.Type;
else if (part == "'message'")
 line = line + item.Text;
else if (part.Length > 0)
// A single character alone would be read as a standard format, so it is marked as custom.
 line = line + date.ToString(part.Length == 1 ? "%" + part : part);
}
return line;
}
}
}
