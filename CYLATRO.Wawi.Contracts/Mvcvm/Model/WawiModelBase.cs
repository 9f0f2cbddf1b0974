/*
 * An empty base for the program's models that adds nothing to ModelBase.
 */
using CYLATRO.Mvvm.Model;

namespace CYLATRO.Wawi.Contracts.Mvcvm.Model;

public abstract class WawiModelBase : ModelBase
{
}
