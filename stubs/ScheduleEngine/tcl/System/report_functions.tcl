# Stand-in for the scheduling engine's report functions (the engine is not rebuilt). Each reads the standard
# report tables of the last run from the CSV files the run wrote into the results folder (023
# StandardReports.WriteCSVs, no prefixes: production, development and material movement reports) and writes
# them out for the user:
#   Create Standard Production Report               the tables as CSV files in ReportFolder, named with the
#                                                   kind's prefix (ProductionLocationReportPrefix, ...) as
#                                                   WriteCSVs names them; development tables only when
#                                                   CreateDevelopmentLocationReports is yes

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
