using MyControls; 



namespace SelectionCode
{
    /// <summary>
    /// Interface of Indoor change call back function
    /// </summary>
    public interface ProjectIndoorClient //室内机改变
    {
        void AddProjectIndoor(ProjectIDUsData ind);
        void DelProjectIndoor(ProjectIDUsData ind);
        void UpdatedProjectIndoor(ProjectIDUsData ind);
    }

    /// <summary>
    /// Interface of Outdoor change call back function
    /// </summary>
    public interface ProjectOutdoorClient //室外机改变
    {
        void AddOutdoor(ProjectODUsData outd);
        void DelOutdoor(ProjectODUsData outd);
        void UpdatedOutdoor(ProjectODUsData outd);
    }

    /// <summary>
    /// Callback interface notified when a chiller system is added, updated or deleted. It follows
    /// the same pattern as the indoor, outdoor and room client interfaces.
    /// </summary>
    public interface ProjectChillerSystemClient
    {
        void AddChillerSystem(ProjectChillerSystemData chillersystem);
        void UpdateChillerSystem(ProjectChillerSystemData chillersystem);
        void DeleteChillerSystem(ProjectChillerSystemData chillersystem);
    }

     /// <summary>
    /// Interface of Project Room change call back function
    /// </summary>
    public interface ProjectRoomClient
    {
        void AddProjectRoom(ProjectRoomData room);
        void DelProjectRoom(ProjectRoomData room);
        void UpdatedProjectRoom(ProjectRoomData room);
    }


}
