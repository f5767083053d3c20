/*
 * A pooled diamond block that caches its Animation component on Awake and replays it in
 * PlayCollisionAnimation.
 */
using UnityEngine;

public class Diamond : PoolableObject
{
    public Animation animation;

    public DiamondPiece DiamondPiece0;
    public DiamondPiece DiamondPiece1;
    public DiamondPiece DiamondPiece2;
    public DiamondPiece DiamondPiece3;


    private void Awake()
    {
        animation = GetComponent<Animation>();
    }

    public void PlayCollisionAnimation()
    {
        animation.Play();
    }
}
