using UnityEngine;

public class WallBuilder : BaseNonMonoBehaviourObject {

    WallParametersGenerator WallParametersGenerator;

    ConstructionParameters ConstructionParameters;

    public WallBuilder() {
        WallParametersGenerator = new WallParametersGenerator();
    }

    public void GenerateConstructionParameters(WallSide _wallType, ConstructionParameters _constructionParametersOfPreviousWall) {
        ConstructionParameters = WallParametersGenerator.GenerateConstructionParameters(_wallType, _constructionParametersOfPreviousWall); 
    }

    public void GenerateConstructionParameters(WallSide _wallType) {
        ConstructionParameters = WallParametersGenerator.GenerateConstructionParameters(_wallType);
    }

    public Wall Build() {
        var wall = PoolModule.Reuse(ConstructionParameters.prefabType) as Wall;
        wall.ConstructionParameters = ConstructionParameters;
        wall.ApplyConstructionParameters();
        return wall;
    }
    
}
