public class BubbleFast : bubbleEffect
{
    protected override float Speed => 8f;
}
