/*
 * Builds walls in two steps. A GenerateConstructionParameters overload stores fresh parameters,
 * then Build takes a wall from the pool for the chosen prefab, attaches those parameters and
 * applies them. Build always uses the most recently generated parameters, so it must follow a
 * generate call. The one-argument overload starts from a preset base wall for the side instead of
 * a real previous wall.
 */
using UnityEngine;

public class WallBuilder : BaseNonMonoBehaviourObject {

    WallParametersGenerator WallParametersGenerator;

    ConstructionParameters ConstructionParameters;

    public WallBuilder() {
        WallParametersGenerator = new WallParametersGenerator();
    }

    public void GenerateConstructionParameters(WallSide _wallSide, ConstructionParameters _constructionParametersOfPreviousWall) {
        ConstructionParameters = WallParametersGenerator.GenerateConstructionParameters(_wallSide, _constructionParametersOfPreviousWall); 
    }

    public void GenerateConstructionParameters(WallSide _wallSide) {
        ConstructionParameters = WallParametersGenerator.GenerateConstructionParameters(_wallSide);
    }

    public Wall Build() {
        // The cast uses as, so the pooled object for this prefab must be a Wall for the next line
        // to work.
        var wall = PoolModule.Reuse(ConstructionParameters.prefabType) as Wall;
        wall.ConstructionParameters = ConstructionParameters;
        wall.ApplyConstructionParameters();
        return wall;
    }
    
}
