/*
 * Gives models an integer Id plus a helper that picks a new Id as one more than the largest Id in
 * a list.
 */
using System.Collections.Generic;
using System.Linq;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.Data
{
    public class ModelWithIdGetter : ModelBase
    {
        public int GetNextId(List<ModelWithIdGetter> allTheModels)
        {
            if (allTheModels == null || allTheModels.Count == 0)
            {
                return 1;
            }

            // Example: Ids 1, 4 and 2 give 5, and the gap at 3 is never reused.
            return allTheModels.Max(x => x.Id) + 1;
        }

        public override int Id { get; set; }
    }
}
