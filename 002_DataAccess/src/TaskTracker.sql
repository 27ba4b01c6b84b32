-- TaskTracker database schema for SQLite (the Jet stand-in in stubs/Jet creates a new database file from it).
-- Physical tables: tbl_task, tbl_timeentry, tbl_tasktype, ToDo. The views are the saved queries the code reads:
-- Tasks and TimeEntries (Tasks.cs, TimeEntryCollection.cs), Task and TimeEntry (DataAccess's own SQL),
-- viewTasksWithChildren, viewTasksWithReminders, viewTimeSpentByTask and TaskView.
-- Dates are text 'yyyy-MM-dd HH:mm:ss'; no parent is ParentID -2147483648; no deadline/reminder is 9999-12-31.

CREATE TABLE tbl_tasktype (
    ttp_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ttp_Name VARCHAR(50),
    ttp_Description VARCHAR(255),
    ttp_Color INT
);

CREATE TABLE tbl_task (
    tsk_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    tsk_AssignedTo INT,
    tsk_Color INT,
    tsk_CustomerID INT,
    tsk_DateCompleted DATETIME,
    tsk_DateCreated DATETIME,
    tsk_DeadLine DATETIME,
    tsk_Description TEXT,
    tsk_Repeat BOOLEAN,
    tsk_LastStatusChange DATETIME,
    tsk_Name VARCHAR(100),
    tsk_ParentID INT,
    tsk_RelatedFiles TEXT,
    tsk_Reminder DATETIME,
    tsk_Status TINYINT,
    tsk_TaskType INT,
    tsk_TimeEstimateMinutes INT,
    tsk_UDF1 VARCHAR(255),
    tsk_UDF2 VARCHAR(255),
    tsk_UDF3 VARCHAR(255)
);

-- tey_TimeDiff (seconds, overrides end - start) and tey_TimeCreated are read by DataAccess's SQL, never written.
CREATE TABLE tbl_timeentry (
    tey_ID INTEGER PRIMARY KEY AUTOINCREMENT,
    tey_Description VARCHAR(255),
    tey_StartTime DATETIME,
    tey_EndTime DATETIME,
    tey_TaskType INT,
    tey_TaskID INT,
    tey_RelatedFiles TEXT,
    tey_PerformedBy INT,
    tey_UDF1 VARCHAR(255),
    tey_UDF2 VARCHAR(255),
    tey_UDF3 VARCHAR(255),
    tey_TimeDiff INT,
    tey_TimeCreated DATETIME
);

-- The to-do list per day: ForDate is the date at midnight; a day's rows are stored in list order.
CREATE TABLE ToDo (
    ForDate DATETIME,
    TaskID INT
);

CREATE VIEW Tasks AS
SELECT tsk_ID AS TaskID, tsk_AssignedTo AS AssignedTo, tsk_Color AS TaskColor, tsk_CustomerID AS CustomerID,
       tsk_DateCompleted AS DateCompleted, tsk_DateCreated AS DateCreated, tsk_DeadLine AS Deadline,
       tsk_Description AS Description, tsk_Repeat AS Basic, tsk_LastStatusChange AS LastStatusChange,
       tsk_Name AS Name, tsk_ParentID AS ParentID, tsk_RelatedFiles AS RelatedFiles, tsk_Reminder AS Reminder,
       tsk_Status AS Status, tsk_TaskType AS TaskType, tsk_TimeEstimateMinutes AS TimeEstimateMinutes,
       tsk_UDF1 AS UDF1, tsk_UDF2 AS UDF2, tsk_UDF3 AS UDF3
FROM tbl_task;

CREATE VIEW TimeEntries AS
SELECT tey_ID AS ID, tey_Description AS Description, tey_StartTime AS StartTime, tey_EndTime AS EndTime,
       tey_TaskType AS TaskType, tey_TaskID AS TaskID, tey_RelatedFiles AS RelatedFiles,
       tey_PerformedBy AS PerformedBy, tey_UDF1 AS UDF1, tey_UDF2 AS UDF2, tey_UDF3 AS UDF3
FROM tbl_timeentry;

-- ElapsedTimeEstimate is in seconds (the reports divide it by 3600).
CREATE VIEW Task AS
SELECT tsk_ID AS ID, tsk_ParentID AS ParentID, tsk_Name AS [Desc], tsk_Status AS Completed,
       tsk_DateCreated AS CreatedDate, tsk_DateCompleted AS CompletedDate, tsk_DeadLine AS DueDate,
       tsk_Color AS ColorIndex, tsk_TimeEstimateMinutes * 60 AS ElapsedTimeEstimate,
       tsk_Description AS Notes, tsk_TaskType AS ActivityID
FROM tbl_task;

CREATE TRIGGER Task_Update INSTEAD OF UPDATE ON Task
BEGIN
    UPDATE tbl_task SET tsk_ParentID = NEW.ParentID, tsk_Name = NEW.[Desc], tsk_Status = NEW.Completed,
        tsk_DateCreated = NEW.CreatedDate, tsk_DateCompleted = NEW.CompletedDate, tsk_DeadLine = NEW.DueDate,
        tsk_Color = NEW.ColorIndex, tsk_TimeEstimateMinutes = NEW.ElapsedTimeEstimate / 60,
        tsk_Description = NEW.Notes, tsk_TaskType = NEW.ActivityID
    WHERE tsk_ID = OLD.ID;
END;

CREATE VIEW TimeEntry AS
SELECT tey_ID AS ID, tey_TaskID AS TaskID, tey_TaskType AS ActivityID, tey_StartTime AS TimeStart,
       tey_EndTime AS TimeEnd, tey_TimeDiff AS TimeDiff, tey_TimeCreated AS TimeCreated, tey_Description AS Notes
FROM tbl_timeentry;

CREATE VIEW viewTasksWithChildren AS
SELECT Tasks.*, TaskID AS ID, Status AS Completed, ParentID AS TaskParent
FROM Tasks;

-- Tasks that have a reminder set; callers pick the open ones that are due.
CREATE VIEW viewTasksWithReminders AS
SELECT * FROM Tasks WHERE Reminder < '9999-12-31 23:59:00';

-- One row per time entry. The time is charged to the parent of the entry's task, or to the task itself when it
-- has no parent; TimeSpent is in seconds.
CREATE VIEW viewTimeSpentByTask AS
SELECT e.tey_ID AS TimeEntryID, e.tey_TaskID AS TaskID, e.tey_TaskType AS ActivityID,
       e.tey_StartTime AS TimeStart, e.tey_EndTime AS TimeEnd,
       CASE WHEN e.tey_TimeDiff IS NULL
            THEN CAST(ROUND((julianday(e.tey_EndTime) - julianday(e.tey_StartTime)) * 86400) AS INTEGER)
            ELSE e.tey_TimeDiff END AS TimeSpent,
       COALESCE(p.tsk_ID, t.tsk_ID) AS ParentTaskID, COALESCE(p.tsk_Name, t.tsk_Name) AS ParentTaskName,
       t.tsk_Repeat AS IsSimpleTask
FROM tbl_timeentry e
LEFT JOIN tbl_task t ON t.tsk_ID = e.tey_TaskID
LEFT JOIN tbl_task p ON p.tsk_ID = t.tsk_ParentID;

-- One row per task: its ID and name, its parent's (itself when it has none), and its activity type's name.
CREATE VIEW TaskView AS
SELECT t.tsk_ID AS [Task.ID], t.tsk_Name AS Task, COALESCE(p.tsk_ID, t.tsk_ID) AS [Parent.ID],
       COALESCE(p.tsk_Name, t.tsk_Name) AS ParentTaskName, a.ttp_Name AS Activity
FROM tbl_task t
LEFT JOIN tbl_task p ON p.tsk_ID = t.tsk_ParentID
LEFT JOIN tbl_tasktype a ON a.ttp_ID = t.tsk_TaskType;
