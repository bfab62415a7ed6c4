/*
 * Holds one AIBall and offers an empty virtual getTarget for subclasses to override.
 */
using UnityEngine;

public class Ai_Interface
{
    public AIBall entity;

    public Ai_Interface(AIBall v)
    {
        entity = v;
    }

    public virtual void getTarget() { }
}
