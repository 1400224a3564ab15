using DraneDex.Model.Interfaces.Electrical.Enums;
using DraneDex.Model.Interfaces.Geometry;
using System.Collections.Generic;

namespace DraneDex.Model.Interfaces.Electrical
{
  /// <summary>
  /// An ordered route of connectors to a panel, with running lengths; the dictionary keys on
  /// connector instances.
  /// </summary>
  public interface ITracePath
  {
    /// <summary>
    /// Копирует трассу по кабелям.
    /// </summary>
    ITracePath Clone();

    /// <summary>
    /// Коннекторы по трассе.
    /// </summary>
    List<ITraceConnector> TraceConnectors { get; }

    /// <summary>
    /// Элементы по трассе.
    /// </summary>
    HashSet<ITraceElement> TraceElements { get; }

    /// <summary>
    /// Трасса по коннекторам.
    /// </summary>
    Dictionary<ITraceConnector, double[]> TraceConnectorsTrack { get; }

    /// <summary>
    /// Тип трассы
    /// </summary>
    TracePathType TracePathType { get; set; }

    /// <summary>
    /// Путь до щита назначения прямой.
    /// </summary>
    bool DirectPathToPanel { get; }

    /// <summary>
    /// Суммарная длина трассы.
    /// </summary>
    double Distance { get; set; }

    /// <summary>
    /// Суммарная длина до узлового коннектора.
    /// </summary>
    double DistanceToNode { get; set; }

    /// <summary>
    /// Суммарная длина до авторазбора.
    /// </summary>
    double DistanceToPanelNode { get; set; }

    /// <summary>
    /// Суммарная длина в кабельных лотках
    /// </summary>
    double DistanceInCableTray { get; set; }

    /// <summary>
    /// Добавляет коннектор.
    /// </summary>
    void AddConnector(ITraceConnector traceConnector);

    /// <summary>
    /// Добавляет длину трассы.
    /// </summary>
    void AddDistance(double distance, ITraceNetworkElement traceElement);

    /// <summary>
    /// Добавляет в трассу коннектор.
    /// </summary>
    void AddTrackConnector(ITraceConnector traceConnector, double distance, double distanceInCableTray);

    /// <summary>
    /// Возвращает следующий трассу коннектор.
    /// </summary>
    ITraceConnector GetNextTraceConnector(ITraceConnector traceConnector);

    /// <summary>
    /// Создает путь по элементу.
    /// </summary>
    ITracePath SetTrace(IElectricalElement electricalElement, ITraceConnector inTraceConnector, Topology topology);
  }
}
