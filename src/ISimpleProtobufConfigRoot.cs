/*
 * Root of int-keyed configs, exposed as a dictionary from id to config.
 */
using System.Collections.Generic;

public interface ISimpleProtobufConfigRoot<A>
{
    IDictionary<int, A> configs { get; }
}
