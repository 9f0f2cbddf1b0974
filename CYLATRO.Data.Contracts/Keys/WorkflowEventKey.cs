/*
 * Typed int key; kWorkflowEvent reads Identifier, and new WorkflowEventKey() leaves it 0, so IsNew
 * returns true.
 */
namespace CYLATRO.Data.Contracts.Keys
{
    public class WorkflowEventKey : SimpleIdentityKeyBase<WorkflowEventKey>
    {
        public WorkflowEventKey()
        {
        }

        public WorkflowEventKey(int key) : base(key)
        {
        }

        public int kWorkflowEvent => Identifier;
    }
}
