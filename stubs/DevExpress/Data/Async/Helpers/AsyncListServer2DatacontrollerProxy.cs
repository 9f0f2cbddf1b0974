// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Collections;

namespace DevExpress.Data.Async.Helpers;

public class AsyncListServer2DatacontrollerProxy
{
    public void Refresh(DictionaryEntry[] parameters) { }
}
