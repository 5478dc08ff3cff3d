/*
 * Gives models a name that can be read and written.
 */
using System;

namespace SharedProjectQuamemex.QuamemexModels
{
    public interface IModelWithName
    {
        String Name { get; set; }
    }
}
