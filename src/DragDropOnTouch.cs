/*
 * Drags the object with the mouse: OnMouseDown stores the pointer's screen offset from the object,
 * and OnMouseDrag reapplies that offset at the stored screen depth Dist.z, so the object keeps its
 * grab point and its distance from Camera.main.
 */
using UnityEngine;
public class DragDropOnTouch : MonoBehaviour  { 
private Vector3 Dist; 
private float PosX; 
private float PosY; 
void Start () { 
} 
 void OnMouseDown(){ 
   Dist = Camera.main.WorldToScreenPoint(transform.position); 
PosX = Input.mousePosition.x - Dist.x; 
PosY = Input.mousePosition.y - Dist.y; 
} 
 void OnMouseDrag(){ 
 Vector3 curPos =  
   new Vector3(Input.mousePosition.x - PosX,  
       Input.mousePosition.y- PosY, Dist.z); 
Vector3 worldPos = Camera.main.ScreenToWorldPoint(curPos); 
       transform.position = worldPos; 
 } 
 void Update () { 
 } 
} 
