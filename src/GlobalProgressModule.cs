/*
 * Holds ten ascending stage height thresholds, from 50 to 12000. The getter returns the array
 * itself, so every caller shares one array and any change a caller makes is seen by all.
 */
using UnityEngine;


public class GlobalProgressModule : BaseNonMonoBehaviourObject {

    public int[] StagesHeightValues= { 50,150,400,1000,1600,2400,3600,5000,7000,12000 };



    public GlobalProgressModule() {
    }

    public int[] GetCurrentStagesHeightValues() {
        return StagesHeightValues;
    }


}
