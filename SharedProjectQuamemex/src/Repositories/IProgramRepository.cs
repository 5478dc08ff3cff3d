/*
 * Looks up a program model by id and exposes an asynchronous function for saving one.
 */
using System;
using System.Threading.Tasks;
using SharedProjectQuamemex.QuamemexModels;

namespace SharedProjectQuamemex.Repositories
{
    public interface IProgramRepository
    {
        ProgramModel GetProgramById(int id);
        Func<ProgramModel, Task> SaveProgramFunc { get; }
    }
}
