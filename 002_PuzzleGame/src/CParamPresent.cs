/*
 * Groups present, pickel, furniture and ticket data; ticket and ticket_info share a type but are
 * separate instances.
 */
using UnityEngine;

public class CParamPresent : CParamUser
{
    public CAPIData_Present present = new CAPIData_Present();
    public CAPIData_Pickel pickel = new CAPIData_Pickel();
    public CAPIData_Furniture furniture = new CAPIData_Furniture();
    public CAPIData_Ticket ticket = new CAPIData_Ticket();
    public CAPIData_Ticket ticket_info = new CAPIData_Ticket();
}
