# Stand-in for the scheduling engine's report functions (the engine is not rebuilt). Each reads the standard
# report tables of the last run from the CSV files the run wrote into the results folder (023
# StandardReports.WriteCSVs, no prefixes: production, development and material movement reports) and writes
# them out for the user:
#   Create Standard Production Report               the tables as CSV files in ReportFolder, named with the
#                                                   kind's prefix (ProductionLocationReportPrefix, ...) as
#                                                   WriteCSVs names them; development tables only when
#                                                   CreateDevelopmentLocationReports is yes
#   Export Production to ODBC Database              every table into the ODBC data source ServerName
#                                                   (Tcl's tdbc::odbc), named <TableNamePrefix>_<table>:
#                                                   an earlier table of that name is dropped; each
#                                                   column is named by its report title (quoted), DOUBLE
#                                                   PRECISION where every value is a number, else VARCHAR
#   Export Production to Microsoft Access Database  every table into DatabaseFileName, a text file of the
#                                                   stand-in's own (Access can't be had): a line
#                                                   "MINESCHED-TABLES 1", then for each table a line
#                                                   "TABLE <name> <rows>", its CSV header and rows

namespace eval ::MineSchedEngine {
    # The report tables of each kind, in the order WriteCSVs writes them.
    variable ReportTables {
        production { production_detailed production_detailed_resources production_summary
            production_summary_resources }
        development { development_detailed development_detailed_resources development_summary
            development_summary_resources development_progress development_progress_detailed }
        materialmovement { material_movement material_movement_detailed material_movement_detailed_resources
            added_material removed_material material_balances }
    }
}

# The fields of a report CSV line: split at the commas outside double quotes (WriteCSVs quotes a value
# holding a comma).
proc ::MineSchedEngine::SplitReportLine { line } {
    set fields {}
    foreach { -> field } [regexp -all -inline {(?:^|,)("[^"]*"|[^,]*)} [string trimright $line \r]] {
        regexp {^"(.*)"$} $field -> field
        lappend fields $field
    }
    return $fields
}

# The report tables of the given kinds that the run wrote: a list of dicts with "name" (the file's name less
# ".csv"), "kind", "columns" (the header's titles) and "rows" (value lists).
proc ::MineSchedEngine::ReadReportTables { parameters kinds } {
    variable ReportTables
    set tables {}
    foreach kind $kinds {
        foreach name [dict get $ReportTables $kind] {
            set file [file join [dict get $parameters ResultsFolder] $name.csv]
            if { ![file exists $file] } {
                # Not written by the run (development progress detailed with no heading developed).
                continue
            }
            set lines [split [string trimright [ReadFile $file] \r\n] \n]
            set rows {}
            foreach line [lrange $lines 1 end] {
                lappend rows [SplitReportLine $line]
            }
            lappend tables [dict create name $name kind $kind columns [SplitReportLine [lindex $lines 0]] rows $rows]
        }
    }
    if { [llength $tables] == 0 } {
        error "The results folder [dict get $parameters ResultsFolder] holds no reports: run the schedule first"
    }
    return $tables
}

proc ::MineSchedEngine::PrefixedName { prefix name } {
    return [expr { $prefix eq "" ? $name : "${prefix}_$name" }]
}

# A name quoted for SQL: in backticks for a MySQL or MariaDB driver, else in double quotes (SQL's own).
proc ::MineSchedEngine::SqlName { driver name } {
    set quote [expr { [regexp -nocase {mysql|mariadb} $driver] ? "`" : "\"" }]
    return $quote[string map [list $quote $quote$quote] $name]$quote
}

proc ::MineSchedEngine::ReportCsvText { table } {
    set text ""
    foreach row [linsert [dict get $table rows] 0 [dict get $table columns]] {
        set fields {}
        foreach value $row {
            if { [string first , $value] >= 0 } {
                set value "\"$value\""
            }
            lappend fields $value
        }
        append text [join $fields ,] \n
    }
    return $text
}

proc ::MineSchedEngine::CreateStandardProductionReport { parameters } {
    set kinds { production }
    if { [string is true -strict [dict get $parameters CreateDevelopmentLocationReports]] } {
        lappend kinds development
    }
    lappend kinds materialmovement
    set prefixes [dict create production [dict get $parameters ProductionLocationReportPrefix] \
        development [dict get $parameters DevelopmentLocationReportPrefix] \
        materialmovement [dict get $parameters MaterialMovementReportPrefix]]
    set tables [ReadReportTables $parameters $kinds]
    foreach table $tables {
        set file [file join [dict get $parameters ReportFolder] \
            [PrefixedName [dict get $prefixes [dict get $table kind]] [dict get $table name]].csv]
        WriteFile $file [ReportCsvText $table]
        Message "Wrote $file"
    }
    return [llength $tables]
}

# Writes each table into the tdbc connection db of the driver as a table of its own, named with the prefix.
proc ::MineSchedEngine::WriteDatabaseTables { db driver tables prefix } {
    set existing [dict keys [$db tables]]
    foreach table $tables {
        set name [PrefixedName $prefix [dict get $table name]]
        set rows [dict get $table rows]
        set definitions {}
        set columns {}
        set markers {}
        set numeric {}
        set i 0
        foreach title [dict get $table columns] {
            incr i
            # A number column: some values, each a number or empty.
            set values [lsearch -all -inline -not -exact [lmap row $rows { lindex $row $i-1 }] ""]
            set number [expr { [llength $values] > 0 }]
            set width 255
            foreach value $values {
                set number [expr { $number && [string is double -strict $value] }]
                set width [expr { max($width, [string length $value]) }]
            }
            lappend columns [SqlName $driver $title]
            lappend definitions "[SqlName $driver $title] [expr { $number ? {DOUBLE PRECISION} : "VARCHAR($width)" }]"
            lappend markers :p$i
            if { $number } {
                lappend numeric p$i
            }
        }
        $db transaction {
            if { $name in $existing } {
                $db allrows "DROP TABLE [SqlName $driver $name]"
            }
            $db allrows "CREATE TABLE [SqlName $driver $name] ([join $definitions {, }])"
            set statement [$db prepare "INSERT INTO [SqlName $driver $name] ([join $columns {, }]) VALUES ([join $markers {, }])"]
            foreach parameter $numeric {
                $statement paramtype $parameter double
            }
            foreach row $rows {
                # An empty value is left out, so the column takes NULL.
                set values [dict create]
                set i 0
                foreach value $row {
                    incr i
                    if { $value ne "" } {
                        dict set values p$i $value
                    }
                }
                $statement execute $values
            }
            $statement close
        }
        Message "Wrote table $name ([llength $rows] rows)"
    }
    return [llength $tables]
}

proc ::MineSchedEngine::ExportProductionToODBC { parameters } {
    package require tdbc::odbc
    set tables [ReadReportTables $parameters { production development materialmovement }]
    set db [tdbc::odbc::connection new "DSN=[dict get $parameters ServerName]"]
    try {
        return [WriteDatabaseTables $db [dict get $parameters DriverName] $tables [dict get $parameters TableNamePrefix]]
    } finally {
        $db close
    }
}

proc ::MineSchedEngine::ExportProductionToAccess { parameters } {
    set tables [ReadReportTables $parameters { production development materialmovement }]
    set text "MINESCHED-TABLES 1\n"
    foreach table $tables {
        set name [PrefixedName [dict get $parameters TableNamePrefix] [dict get $table name]]
        append text "TABLE $name [llength [dict get $table rows]]\n" [ReportCsvText $table]
    }
    WriteFile [dict get $parameters DatabaseFileName] $text
    Message "Wrote [llength $tables] tables into [dict get $parameters DatabaseFileName]"
    return [llength $tables]
}
