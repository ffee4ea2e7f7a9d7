/*
 * Generic base for chapter modules: A is the chapter config root over D, B the data root over D, E
 * and A, and E the per-chapter data; it registers under module name "SimpleChapter".
 */
using UnityEngine;
using GameLib;

public class SimpleChapterDataHandler<A,B,C,D,E>: SimpleDataHandler<A,B,C>
        where A: SimpleChapterConfigRoot<D>, new()
        where B: SimpleChapterDataRoot<D, E, A>, new()
        where C: SimpleChapterDataHandler<A, B, C, D, E>, new()
        where D: SimpleChapterConfig, new()
        where E: SimpleChapterData<D, E>, new()
{
    public override string module
    {
        get
        {
            return "SimpleChapter";
        }
    }
}
