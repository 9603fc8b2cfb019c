using UnityEngine;

/// <summary>
/// Plain draggable tool that only forwards Update to the base drag logic.
/// </summary>
public class ToolBase : DragObjectBase {


    // Use this for initialization
    void Start() {
       
    }

    // Update is called once per frame
    void Update()
    {
        UpdateFun();
    }

    public override void UpdateFun()
    {
        base.UpdateFun();
    }
}
