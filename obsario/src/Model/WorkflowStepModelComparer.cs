/*
 * Compares workflow steps by Type, KindOfStep and UserID only, for use in sets or Distinct.
 */
using System.Collections.Generic;

namespace obsario.Model
{
    public class WorkflowStepModelComparer : IEqualityComparer<WorkflowStepModel>
    {
        public bool Equals(WorkflowStepModel x, WorkflowStepModel y)
        {
            return x.Type == y.Type && x.KindOfStep == y.KindOfStep && x.UserID == y.UserID;
        }

        public int GetHashCode(WorkflowStepModel obj)
        {
            // Equal steps give equal hashes. A null UserID hashes like 0, so null and 0 collide
            // but still compare unequal.
            return obj.Type.GetHashCode() ^ obj.KindOfStep.GetHashCode() ^ obj.UserID.GetValueOrDefault();
        }
    }
}
