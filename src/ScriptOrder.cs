/*
 * Attribute carrying one integer order value, set through its only constructor.
 */
using System;

 public class ScriptOrder : Attribute 
 {
     public int order;
     
     public ScriptOrder(int order)
     {
         this.order = order;
     }
 }
